/*
 * Plays the standing turn-around while keeping the character controllable on the ground, so the
 * listed follow-up actions stay available during the turn. Each frame it calls CorrigirLado(true)
 * until the animation ends, then switches to Gingando.
 */
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoVirandoEmPe : Jogabilidade.EstadoPersonagem
    {
        public EstadoVirandoEmPe(Personagem personagem) : base("VirandoEmPe", "Virando", personagem)
        {
        }

        /// <summary>
        /// Unlike the Especial2EmPePousando list, Especial2EmPe is absent here, so that special is
        /// not offered from a turn.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
                       {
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
            // Control is set on entry rather than inherited, so a turn entered from a locked state
            // still starts controllable.
            personagem.EstaControlavel = true;
            personagem.EstaNoChao = true;
        }

        public override void Update(int frameAtual)
        {
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
            else
            {
                // On the frame the animation ends, the state switches instead of correcting side
                // again.
                CorrigirLado(true);
            }
        }
    }
}
