/*
 * State in which the character is controllable from entry and has its facing corrected every
 * frame. It returns to Gingando when the animation ends. Meanwhile the follow-up list allows
 * re-entering either guard cycle, attacking, jumping, dashing, crouching or walking forward.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoDefenderEmPeFim : EstadoPersonagem
    {
        public EstadoDefenderEmPeFim(Personagem personagem)
            : base("DefenderEmPeFim", "Defesa02", personagem)
        {
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
                   {
                       "Especial2EmPe",
                       "Especial1EmPe",
                       "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar", "TrafFrenteEmPe", "TrafTrasEmPe",
                       "TrafEmPe",
                       "PrepararDashTras", "PrepararDashFrente", "PrepararPuloTras","PrepararPuloFrente",
                       "PrepararPuloReto",
                       "DefenderAbaixadaCiclo", "DefenderEmPeCiclo", "Abaixar", "AndarFrente"
                   };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();
            // The result of CorrigirLado is ignored here: facing is corrected, but no state change
            // follows from it.
            CorrigirLado(false);

            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
