/*
 * Opening of the standing guard, entered with control on. A block moves straight into the guard
 * loop state with a 15-frame control lock and advances the animation once. Each frame it also
 * leaves for DefenderEmPeFim if the opponent is no longer attacking.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Telas;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoDefenderEmPeInicio : EstadoPersonagem
    {
        public EstadoDefenderEmPeInicio(Personagem personagem)
			: base("DefenderEmPeInicio", "Defesa00", personagem)
        {
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>() { "Especial2EmPe", "Especial1EmPe", "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar", "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe", "PrepararDashTras", "PrepararDashFrente", "PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto", "DefenderAbaixada", "DefenderEmPeInterromper", "Abaixar", "AndarFrente" };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
        }

        protected override void OnDefendendo()
        {
            // After the switch the current state is cast to EstadoDefenderEmPeCiclo, so
            // TrocarEstado must have made that state current by then or the cast fails. The lock
            // and the 15-frame count are written after the switch, so they apply to the loop
            // state.
            personagem.ControladorEstados.TrocarEstado("DefenderEmPeCiclo");
            personagem.EstaControlavel = false;
            ((EstadoDefenderEmPeCiclo)personagem.ControladorEstados.EstadoAtual).FramesParaFicarControlavel = 15;
            // Advances the animation controller once right away, so the new state's animation
            // moves on this frame.
            personagem.Sprite.ControladorAnimacoes.Update();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();
            // Facing is corrected each frame, with false passed to CorrigirLado.
            CorrigirLado(false);

            // The opponent's state must be an EstadoPersonagem for the cast. Once its DeAtaque is
            // false the guard ends, whether or not a block happened.
            if (!((EstadoPersonagem)adversario.ControladorEstados.EstadoAtual).DeAtaque)
            {
                personagem.ControladorEstados.TrocarEstado("DefenderEmPeFim");
                return;
            }
        }
    }
}
