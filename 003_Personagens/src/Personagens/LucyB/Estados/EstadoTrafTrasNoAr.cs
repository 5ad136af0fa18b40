/*
 * Runs LucyB's backward aerial attack as a timeline keyed on configured frames. On entry control
 * is removed, friction is set on both axes and Gana grows by 10. Each frame physics advances
 * first; then, on their own frames, motion is zeroed, side is corrected, a swing sound plays and
 * an impulse with gravity is applied. Once she moves toward the floor with no horizontal friction,
 * descent friction and gravity take over, and reaching the floor switches to Pousando. Finalizar
 * clears friction and raises gravity to at least the descent value.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoTrafTrasNoAr : Jogabilidade.EstadoPersonagem
    {
        public EstadoTrafTrasNoAr(Personagem personagem) : base("TrafTrasNoAr", "XArTrafTras", personagem)
        {
        }

        /// <summary>
        /// Every tuning value here is looked up by key in the LucyB constants on each access.
        /// </summary>
        private float AtritoVertical
        {
            get
            {
                return New.Constantes.LucyB.Float("TrafTrasNoAr.AtritoVertical");
            }
        }

        private float AtritoHorizontal
        {
            get
            {
                return New.Constantes.LucyB.Float("TrafTrasNoAr.AtritoHorizontal");
            }
        }

        private float Gravidade
        {
            get
            {
                return New.Constantes.LucyB.Float("TrafTrasNoAr.Gravidade");
            }
        }

        private float ImpulsoVertical
        {
            get
            {
                return New.Constantes.LucyB.Float("TrafTrasNoAr.ImpulsoVertical");
            }
        }

        private float ImpulsoHorizontal
        {
            get
            {
                return New.Constantes.LucyB.Float("TrafTrasNoAr.ImpulsoHorizontal");
            }
        }

        private float GravidadeDescida
        {
            get
            {
                return New.Constantes.LucyB.Float("TrafTrasNoAr.GravidadeDescida");
            }
        }

        private float AtritoHorizontalDescida
        {
            get
            {
                return New.Constantes.LucyB.Float("TrafTrasNoAr.AtritoHorizontalDescida");
            }
        }

        private int PrimeiroFrameCancel
        {
            get
            {
                return New.Constantes.LucyB.Int("TrafTrasNoAr.PrimeiroFrameCancel");
            }
        }

        private int UltimoFrameCancel
        {
            get
            {
                return New.Constantes.LucyB.Int("TrafTrasNoAr.UltimoFrameCancel");
            }
        }

        private int FramePararNoAr
        {
            get
            {
                return New.Constantes.LucyB.Int("TrafTrasNoAr.FramePararNoAr");
            }
        }

        private int FrameImpulso
        {
            get
            {
                return New.Constantes.LucyB.Int("TrafTrasNoAr.FrameImpulso");
            }
        }

        private int FrameSom
        {
            get
            {
                return New.Constantes.LucyB.Int("TrafTrasNoAr.FrameSom");
            }
        }

        private int FrameCorrigirLado
        {
            get
            {
                return New.Constantes.LucyB.Int("TrafTrasNoAr.FrameCorrigirLado");
            }
        }

        /// <summary>
        /// Guard actions that read the adversary's DeAtaque treat this state as an attack.
        /// </summary>
        public override bool DeAtaque
        {
            get
            {
                return true;
            }
        }

        protected override IList<Som.FalaEstado> GerarFalasEstado()
        {
            return new List<Som.FalaEstado>
                       {
                           new Som.FalaEstado("001", 2),
                           new Som.FalaEstado("002", 2),
                           new Som.FalaEstado("003", 2),
                           new Som.FalaEstado("004", 2)
                       };
        }

        public override bool PodeCancelarNesteFrame(int frame)
        {
            // Both bounds are exclusive. Example: with PrimeiroFrameCancel 3 and UltimoFrameCancel
            // 8, frames 4 to 7 may cancel.
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        /// <summary>
        /// Only four aerial attacks may follow; guards, wall jumps and this state itself are not
        /// offered.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
                       {
                           "Especial1NoAr",
                           "TrafBaixoNoAr",
                           "TrafFrenteNoAr",
                           "TrafNoAr"
                       };
        }

        /// <summary>
        /// Leaves with no friction on either axis and raises acceleration Y to GravidadeDescida if
        /// it is lower, keeping a stronger gravity. Example: with GravidadeDescida 0.5, Y 0.2
        /// becomes 0.5 while 0.8 stays. X acceleration is untouched.
        /// </summary>
        public override void Finalizar()
        {
            personagem.Atrito = Vector2.Zero;

            if (personagem.Aceleracao.Y < GravidadeDescida)
            {
                personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, GravidadeDescida);
            }
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            // Both friction axes are set here, unlike the descent step, which replaces only X.
            personagem.Atrito = new Vector2(AtritoHorizontal, AtritoVertical);
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            // Physics runs before the timed events, so a change made on a given frame first moves
            // the character on the next step.
            personagem.AtualizarFisica();

            if (frameAtual == FramePararNoAr)
            {
                // All six arguments are zero. If FramePararNoAr equals FrameImpulso, the impulse
                // call below runs after this one on the same frame.
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0);
            }

            if (frameAtual == FrameCorrigirLado)
            {
                // These timed events fire only on a frame that equals their constant.
                CorrigirLado(false);
            }

            if (frameAtual == FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }

            if (frameAtual == FrameImpulso)
            {
                personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade);
            }

            // Positive Y velocity moves toward the floor. The Atrito.X == 0 test lets this swap
            // run only while horizontal friction is zero. Because it then sets X friction to
            // AtritoHorizontalDescida, it does not repeat unless that constant is 0 or friction is
            // cleared again.
            if (personagem.Velocidade.Y > 0 && personagem.Atrito.X == 0)
            {
                personagem.Atrito = new Vector2(AtritoHorizontalDescida, personagem.Atrito.Y);
                personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, GravidadeDescida);
            }

            // Y below AlturaChao means still in the air; at or past it, the attack lands.
            if (personagem.Posicao.Y < cenario.AlturaChao)
            {
                return;
            }

            telaLuta.InserirSpark(new Sparks.Pouso(personagem), New.PosicaoNaCamada.Frente);
            personagem.ControladorEstados.TrocarEstado("Pousando", 1);
            Engine.Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }
    }
}
