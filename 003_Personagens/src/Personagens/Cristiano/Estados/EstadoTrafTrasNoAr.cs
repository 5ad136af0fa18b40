/*
 * Runs an air attack for the character. While the animation plays, the character is out of control
 * and its motion is driven by tuning values that are looked up by key. Update advances physics and
 * then fires events on fixed frames: a stop in mid-air, a swoosh sound and an impulse with its own
 * gravity. It switches to descent friction and gravity once the character starts falling, and goes
 * to "Pousando" on reaching the floor. If the animation ends first, the held traf button decides
 * between "Voando" and "PararVoo". Finalizar leaves at least descent gravity for whichever state
 * follows.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoTrafTrasNoAr : EstadoPersonagem
    {
        public EstadoTrafTrasNoAr(Personagem personagem)
            : base("TrafTrasNoAr", "ArTrafTras", personagem)
        {
        }

        /// <summary>
        /// Every tuning property reads its value from the character's constants table on each
        /// access, by the key shown. Nothing is cached in the state.
        /// </summary>
        private float AtritoVertical
        {
            get
            {
                return Constantes.Cristiano.Float("TrafTrasNoAr.AtritoVertical");
            }
        }

        private float AtritoHorizontal
        {
            get
            {
                return Constantes.Cristiano.Float("TrafTrasNoAr.AtritoHorizontal");
            }
        }

        private float Gravidade
        {
            get
            {
                return Constantes.Cristiano.Float("TrafTrasNoAr.Gravidade");
            }
        }

        private float ImpulsoVertical
        {
            get
            {
                return Constantes.Cristiano.Float("TrafTrasNoAr.ImpulsoVertical");
            }
        }

        private float ImpulsoHorizontal
        {
            get
            {
                return Constantes.Cristiano.Float("TrafTrasNoAr.ImpulsoHorizontal");
            }
        }

        private float GravidadeDescida
        {
            get
            {
                return Constantes.Cristiano.Float("TrafTrasNoAr.GravidadeDescida");
            }
        }

        private float AtritoHorizontalDescida
        {
            get
            {
                return Constantes.Cristiano.Float("TrafTrasNoAr.AtritoHorizontalDescida");
            }
        }

        private int PrimeiroFrameCancel
        {
            get
            {
                return Constantes.Cristiano.Int("TrafTrasNoAr.PrimeiroFrameCancel");
            }
        }

        private int UltimoFrameCancel
        {
            get
            {
                return Constantes.Cristiano.Int("TrafTrasNoAr.UltimoFrameCancel");
            }
        }

        private int FramePararNoAr
        {
            get
            {
                return Constantes.Cristiano.Int("TrafTrasNoAr.FramePararNoAr");
            }
        }

        private int FrameImpulso
        {
            get
            {
                return Constantes.Cristiano.Int("TrafTrasNoAr.FrameImpulso");
            }
        }

        private int FrameSom
        {
            get
            {
                return Constantes.Cristiano.Int("TrafTrasNoAr.FrameSom");
            }
        }

        /// <summary>
        /// Marks this as an attack state. Actions such as the opponent's air defense read this flag
        /// from the current state.
        /// </summary>
        public override bool DeAtaque
        {
            get
            {
                return true;
            }
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
                {
                    new FalaEstado("RA6", 3),
                    new FalaEstado("RA13", 3),
                    new FalaEstado("RA14", 3)
                };
        }

        /// <summary>
        /// The window is exclusive at both ends. With PrimeiroFrameCancel 4 and UltimoFrameCancel
        /// 10, only frames 5 to 9 can cancel.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        /// <summary>
        /// Only these air actions are offered from this state. "IniciarVoo" lets the attack go
        /// straight into flight.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
                {
                    "Especial1NoAr",
                    "TrafBaixoNoAr",
                    "TrafFrenteNoAr",
                    "IniciarVoo",
                    "TrafNoAr"
                };
        }

        /// <summary>
        /// Clears friction and raises the vertical acceleration to at least GravidadeDescida. With
        /// GravidadeDescida 0.5, an acceleration of 0.2 becomes 0.5, while 0.8 is kept.
        /// </summary>
        public override void Finalizar()
        {
            personagem.Atrito = Vector2.Zero;
            if (this.personagem.Aceleracao.Y < this.GravidadeDescida)
            {
                personagem.Aceleracao = new Vector2(this.personagem.Aceleracao.X, this.GravidadeDescida);
            }
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            personagem.Atrito = new Vector2(this.AtritoHorizontal, this.AtritoVertical);
            // Each use of this attack adds 10 Gana.
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            // Once the animation ends, physics is no longer advanced in this state. Both branches
            // return before AtualizarFisica.
            if (this.AnimacaoChegouAoFim())
            {
                // While traf is still held, the flight counters on the Cristiano character are
                // reset and flight is requested.
                if (this.TrafEstaSegurado())
                {
                    ((PersonagemCristiano)this.personagem).FramesSeMantemVoando = 0;
                    ((PersonagemCristiano)this.personagem).FramesSoltouTraf = 0;

                    Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
                    personagem.ControladorEstados.TrocarEstado("Voando");
                    // TrocarEstado may not end up in "Voando", so the resulting state is checked.
                    // Motion is cleared only when the character actually entered flight or its
                    // turning variant.
                    if (personagem.ControladorEstados.EstadoAtual.Id == "Voando" ||
                        (personagem.ControladorEstados.EstadoAtual.Id == "VirandoVoo"))
                    {
                        personagem.AplicarFisica(0f, 0f, 0f, 0f, 0f, 0f, true);
                        return;
                    }
                }
                else
                {
                    personagem.ControladorEstados.TrocarEstado("PararVoo");
                }

                return;
            }

            // Physics advances first, so the frame events below act on this frame's updated
            // motion.
            personagem.AtualizarFisica();

            // FramePararNoAr and FrameImpulso are checked in this order. If both equal the same
            // frame, the stop runs first and the impulse then wins.
            if (frameAtual == this.FramePararNoAr)
            {
                personagem.AplicarFisica(0f, 0f, 0f, 0f, 0f, 0f, true);
            }

            if (frameAtual == this.FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }

            if (frameAtual == this.FrameImpulso)
            {
                personagem.AplicarFisica(this.ImpulsoHorizontal, this.ImpulsoVertical, 0f, 0f, 0f, this.Gravidade, true);
            }

            // Positive Y velocity means falling, because Y grows toward the floor. The check needs
            // horizontal friction at zero. Once a nonzero AtritoHorizontalDescida is set, the
            // check no longer passes, so the descent values are applied a single time.
            if (personagem.Velocidade.Y > 0 && personagem.Atrito.X == 0)
            {
                personagem.Atrito = new Vector2(this.AtritoHorizontalDescida, this.personagem.Atrito.Y);
                personagem.Aceleracao = new Vector2(this.personagem.Aceleracao.X, this.GravidadeDescida);
            }

            // Y below AlturaChao means the character is still above the floor. Reaching or passing
            // it triggers the landing spark, the switch to "Pousando" and the landing sound.
            if (personagem.Posicao.Y < cenario.AlturaChao)
            {
                return;
            }
            telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
            personagem.ControladorEstados.TrocarEstado("Pousando");
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }
    }
}
