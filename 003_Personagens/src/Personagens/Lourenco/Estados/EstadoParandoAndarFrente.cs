/*
 * Plays the short stop after walking forward. On entry the character is controllable and all
 * motion is cleared. When the animation ends, it returns to "Gingando".
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoParandoAndarFrente : EstadoPersonagem
    {
        public EstadoParandoAndarFrente(Personagem personagem)
            : base("ParandoAndarFrente", "AndaFrentePara", personagem)
        {
        }

        /// <summary>
        /// The list offers the same ground actions as standing idle, so the stop animation can be
        /// interrupted by any of them.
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
                    "DefenderAbaixado",
                    "DefenderEmPe",
                    "Abaixar",
                    "AndarFrente",
                    "AndarTras"
                };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            // Clears the walking speed at once. With no AtualizarFisica call in Update, the
            // character stays in place for the whole animation.
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
        }

        public override void Update(int frameAtual)
        {
            // This is the only exit apart from the actions listed above.
            if (this.AnimacaoChegouAoFim())
            {
                this.personagem.ControladorEstados.TrocarEstado("Gingando");
            }
        }
    }
}
