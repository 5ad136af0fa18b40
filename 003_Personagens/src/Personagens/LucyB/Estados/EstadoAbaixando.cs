/*
 * Crouching-down transition. On entry it keeps the character controllable and applies all-zero
 * physics. Each frame it calls CorrigirLado(false), and once the animation ends it switches to
 * Abaixada. Meanwhile the listed ground actions or InterromperAbaixar may take over.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoAbaixando : EstadoPersonagem
    {
        public EstadoAbaixando(Personagem personagem) : base("Abaixando", "Abaixa", personagem)
        {
        }

        /// <summary>
        /// This list has InterromperAbaixar but no Abaixar entry, and uses the id DefenderAbaixada.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
                {
					"Especial2EmPe",
					"Especial1EmPe",
					"TrafBaixoTrasEmPe",
					"TrafBaixoEmPe",
					"TrafCimaEmPe",
					"Agarrar",
					"TrafFrenteEmPe",
					"TrafTrasEmPe",
					"TrafEmPe",
					"PrepararDashTras",
					"PrepararDashFrente",
					"PrepararPuloTras",
					"PrepararPuloFrente",
					"PrepararPuloReto",
					"DefenderAbaixada",
					"DefenderEmPe",
					"AndarFrente",
					"AndarTras",
                    "InterromperAbaixar"
                };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
        }

        public override void Update(int frameAtual)
        {
            // Only the side correction runs here; there is no AtualizarFisica call in this state.
            CorrigirLado(false);

            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Abaixada");
            }
        }
    }
}
