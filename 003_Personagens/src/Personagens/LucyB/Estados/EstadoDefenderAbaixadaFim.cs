/*
 * Runs the end of a crouching block. It keeps the character controllable, offers a long list of
 * follow-ups, and each frame advances physics and faces the adversary. When the animation ends it
 * drops into Abaixada.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoDefenderAbaixadaFim : EstadoPersonagem
    {
        public EstadoDefenderAbaixadaFim(Personagem personagem)
            : base("DefenderAbaixadaFim", "DefesaBaixo02", personagem)
        {
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            // Attacks, dashes, jumps, blocks and walking are all allowed from here, so a
            // recovering block can go straight into any of them.
            return
            new List<string>
                {
                    "Especial2EmPe", "Especial1EmPe", "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar",
                    "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe", "PrepararDashTras", "PrepararDashFrente",
                    "PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto", "DefenderEmPeCiclo",
                    "DefenderAbaixadaCiclo", "AndarFrente"
                };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();
            CorrigirLado(false);

            if (AnimacaoChegouAoFim())
            {
                // Ending in Abaixada rather than Gingando keeps the character crouched after the
                // block.
                personagem.ControladorEstados.TrocarEstado("Abaixada", 1); //1 - no mesmo frame
            }
        }
    }
}
