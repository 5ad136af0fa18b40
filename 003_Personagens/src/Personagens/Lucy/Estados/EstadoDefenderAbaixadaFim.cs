/*
 * Ends a crouching guard. Control returns on entry, each frame integrates physics and calls
 * CorrigirLado(false), and once the animation finishes the state becomes "Abaixada". While it
 * plays, the listed actions include attacks, dashes, jumps, walking forward and re-entering either
 * guard cycle.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoDefenderAbaixadaFim : EstadoPersonagem
    {
        public EstadoDefenderAbaixadaFim(Personagem personagem) : base("DefenderAbaixadaFim", "DefesaBaixo02", personagem)
        {
        }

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
                           "DefenderEmPeCiclo", 
                           "DefenderAbaixadaCiclo",
                           "AndarFrente"
                       };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
        }

        public override void Update(int frameAtual)
        {
            // Physics runs before the animation-end check, so movement still applies on the final
            // frame.
            personagem.AtualizarFisica();
            CorrigirLado(false);

            if (this.AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Abaixada");
            }
            
        }
    }
}
