/*
 * Runs a special move that costs 200 Gana and takes control away on entry. It walks forward from
 * FrameComecarAndar and returns control at FrameControlavel. At FramePararAndar it hands off to
 * "Especial1EmPePararAndar", or it can branch into "Especial1EmPeAgarrar" or "Especial1EmPeCima".
 * If it is struck while defending, it switches to "Especial1EmPeHit1".
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Ecs;
using Microsoft.Xna.Framework.Input;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoEspecial1EmPe : EstadoPersonagem
    {
        public EstadoEspecial1EmPe(Personagem personagem)
            : base("Especial1EmPe", "XEspecial01", personagem)
        {
            Especial = true;
            InibeTelaEscura = true;
        }

        private float VelocidadeHorizontal { get { return Constantes.LucyB.Float("Especial1EmPe.VelocidadeHorizontal"); } }
        private int FrameComecarAndar { get { return Constantes.LucyB.Int("Especial1EmPe.FrameComecarAndar"); } }
        private int FramePararAndar { get { return Constantes.LucyB.Int("Especial1EmPe.FramePararAndar"); } }
        private int FrameControlavel { get { return Constantes.LucyB.Int("Especial1EmPe.FrameControlavel"); } }

        /// <summary>
        /// These are the only follow-up actions allowed from this move.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
            {
                "Especial1EmPeAgarrar", "Especial1EmPeCima"
            };
        }

        protected override void OnInicializar()
        {
            CorrigirLado(false);
            personagem.EstaControlavel = false;
            personagem.Gana -= 200;
        }

        /// <summary>
        /// The velocity is cleared only if its X size still equals the walk speed, so a velocity
        /// changed by something else is kept. For example, with VelocidadeHorizontal 3 and
        /// Velocidade.X of -3, the velocity is zeroed. With Velocidade.X of 5, it is left as is.
        /// </summary>
        public override void Finalizar()
        {
            if (Math.Abs(personagem.Velocidade.X) == Math.Abs(VelocidadeHorizontal))
            {
                personagem.Velocidade = Vector2.Zero;
            }
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameComecarAndar)
            {
                // The walk is started once, at FrameComecarAndar, and AtualizarFisica carries it
                // on each later frame.
                personagem.AplicarFisica(VelocidadeHorizontal, 0, 0, 0, 0, 0, true);
            }
            // From FrameControlavel the character is controllable again, while still inside this
            // state.
            if (frameAtual == FrameControlavel)
            {
                personagem.EstaControlavel = true;
            }
            personagem.AtualizarFisica();

            // This runs after physics, so the frame that matches FramePararAndar still moves
            // before the handoff.
            if (frameAtual == FramePararAndar)
            {
                personagem.ControladorEstados.TrocarEstado("Especial1EmPePararAndar", 1);
            }
        }

        protected override void OnDefendendo()
        {
            // After switching, the sprite's animation controller gets one extra Update on the same
            // frame.
            personagem.ControladorEstados.TrocarEstado("Especial1EmPeHit1", 1);
            personagem.Sprite.ControladorAnimacoes.Update();
        }
    }
}
