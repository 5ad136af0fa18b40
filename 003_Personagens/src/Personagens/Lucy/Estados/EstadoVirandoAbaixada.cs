/*
 * State in which the character is made controllable and grounded and can leave through any of the
 * listed actions. It corrects its facing on each frame it stays, and it switches to Abaixada when
 * the AbaixadaVira animation ends.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Ecs;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoVirandoAbaixada : EstadoPersonagem
    {
        public EstadoVirandoAbaixada(Personagem personagem) : base("VirandoAbaixada", "AbaixadaVira", personagem) { }

        #region Métodos
        /// <summary>
        /// Any of these action ids can take over from this state before the animation finishes.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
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
                "LevantarAbaixada",
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            personagem.EstaNoChao = true;
        }
        
        public override void Update(int frameAtual)
        {
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Abaixada");
                // Returning right after the switch skips CorrigirLado, so facing is not adjusted
                // on the frame the state is left.
                return;
            }
            CorrigirLado();
        }
        #endregion
    }
}
