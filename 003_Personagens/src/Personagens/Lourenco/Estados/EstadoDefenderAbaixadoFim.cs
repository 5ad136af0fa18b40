/*
 * Plays the end of a crouching guard. Control is back on entry, and each frame integrates physics
 * and calls CorrigirLado(false). When the animation finishes, the state returns to "Abaixado".
 * Until then the listed actions allow attacks, jumps, dashes, walking forward, or going back into
 * a standing or crouching guard cycle.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoDefenderAbaixadoFim : EstadoPersonagem
    {
        public EstadoDefenderAbaixadoFim(Personagem personagem) : base("DefenderAbaixadoFim", "DefesaBaixa02", personagem)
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
                           "DefenderAbaixadoCiclo",
                           "AndarFrente"
                       };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
        }

        public override void Update(int frameAtual)
        {
            // Physics keeps running, so velocity left by earlier states still moves the body
            // during this animation. Unlike Abaixado, this state does not act on CorrigirLado's
            // result.
            personagem.AtualizarFisica();
            CorrigirLado(false);

            if (this.AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Abaixado");
            }
        }
    }
}
