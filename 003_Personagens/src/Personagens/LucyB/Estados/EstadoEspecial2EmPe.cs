/*
 * Second standing special for LucyB, scripted by frame. On entry it corrects facing, locks
 * control, spends 200 Gana and plays the start spark and sound. Update fires events on frames from
 * the constants table: opponent slowdown, six swing sounds, launch, friction change and gravity.
 * It then runs physics and ends the state on landing. A second voice line plays when a body hit
 * lands inside a frame window. All timing values are read from the table on every access.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;
using Microsoft.Xna.Framework;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoEspecial2EmPe : EstadoPersonagem
    {
        /// <summary>
        /// This second voice line is one instance played only from OnAcertandoCorpo, while the
        /// first line comes from GerarFalasEstado.
        /// </summary>
        private readonly FalaEstado fala2 = new FalaEstado("040", 4);

        public EstadoEspecial2EmPe(Personagem personagem)
            : base("Especial2EmPe", "XEspecial2", personagem)
        {
            Especial = true;
        }
        
        private float AtritoVertical
        {
            get
            {
                return Constantes.LucyB.Float("Especial2EmPe.AtritoVertical");
            }
        }

        private float AtritoHorizontal
        {
            get
            {
                return Constantes.LucyB.Float("Especial2EmPe.AtritoHorizontal");
            }
        }

        private float Gravidade
        {
            get
            {
                return Constantes.LucyB.Float("Especial2EmPe.Gravidade");
            }
        }

        private float ImpulsoHorizontal
        {
            get
            {
                return Constantes.LucyB.Float("Especial2EmPe.ImpulsoHorizontal");
            }
        }

        private float ImpulsoVertical
        {
            get
            {
                return Constantes.LucyB.Float("Especial2EmPe.ImpulsoVertical");
            }
        }

        /// <summary>
        /// FrameImpulso, FrameAtrito and FrameDescer order the airborne phase. Update checks each
        /// one separately, so if two share a frame their effects apply as launch, then friction,
        /// then gravity.
        /// </summary>
        private int FrameImpulso
        {
            get
            {
                return Constantes.LucyB.Int("Especial2EmPe.FrameImpulso");
            }
        }

        private int FrameAtrito
        {
            get
            {
                return Constantes.LucyB.Int("Especial2EmPe.FrameAtrito");
            }
        }

        private int FrameDescer
        {
            get
            {
                return Constantes.LucyB.Int("Especial2EmPe.FrameDescer");
            }
        }

        /// <summary>
        /// FrameSom1 to FrameSom6 alternate two swing sounds, with the odd frames playing Cortar o
        /// Ar 1 and the even frames Cortar o Ar 2.
        /// </summary>
        private int FrameSom1
        {
            get
            {
                return Constantes.LucyB.Int("Especial2EmPe.FrameSom1");
            }
        }

        private int FrameSom2
        {
            get
            {
                return Constantes.LucyB.Int("Especial2EmPe.FrameSom2");
            }
        }

        private int FrameSom3
        {
            get
            {
                return Constantes.LucyB.Int("Especial2EmPe.FrameSom3");
            }
        }

        private int FrameSom4
        {
            get
            {
                return Constantes.LucyB.Int("Especial2EmPe.FrameSom4");
            }
        }

        private int FrameSom5
        {
            get
            {
                return Constantes.LucyB.Int("Especial2EmPe.FrameSom5");
            }
        }

        private int FrameSom6
        {
            get
            {
                return Constantes.LucyB.Int("Especial2EmPe.FrameSom6");
            }
        }

        private int TotalFrames
        {
            get
            {
                return Constantes.LucyB.Int("Especial2EmPe.TotalFrames");
            }
        }
        
        private int InicioPausa
        {
            get
            {
                return Constantes.LucyB.Int("Especial2EmPe.InicioPausa");
            }
        }

        private int FimPausa
        {
            get
            {
                return Constantes.LucyB.Int("Especial2EmPe.FimPausa");
            }
        }

        /// <summary>
        /// Together with FrameFimFala2, this bounds the inclusive window of state frames in which a
        /// body hit plays fala2.
        /// </summary>
        private int FrameInicioFala2
        {
            get
            {
                return Constantes.LucyB.Int("Especial2EmPe.FrameInicioFala2");
            }
        }

        private int FrameFimFala2
        {
            get
            {
                return Constantes.LucyB.Int("Especial2EmPe.FrameFimFala2");
            }
        }

        /// <summary>
        /// Always reported as an attack state, as AcaoDefenderAbaixada reads it on the opponent.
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
                new FalaEstado("039", 4)
            };
        }
        
        protected override void OnInicializar()
        {
            CorrigirLado(false);
            personagem.EstaControlavel = false;
            telaLuta.InserirSpark(new Especial(personagem), PosicaoNaCamada.Frente);
            personagem.Gana -= 200;
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Magia_Pegando").Play();
        }
        
        public override void Update(int frameAtual)
        {
            // Player one's slowdown lands one frame after player two's. With InicioPausa 12,
            // player one sets it at frame 13 and player two at frame 12.
            if (frameAtual == InicioPausa + ((personagem.IndiceJogador == IndiceJogador.Um) ? 1 : 0))
            {
                adversario.SlowMotion =
                    new SlowMotion(TotalFrames, InicioPausa, FimPausa);
            }
            if (frameAtual == FrameSom1 || frameAtual == FrameSom3 || frameAtual == FrameSom5)
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
            if (frameAtual == FrameSom2 || frameAtual == FrameSom4 || frameAtual == FrameSom6)
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            // Clearing EstaNoChao here arms the landing check below, which returns early while the
            // character is still flagged grounded.
            if (frameAtual == FrameImpulso)
            {
                personagem.EstaNoChao = false;
                personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0, 0, 0, 0, true);
            }
            // Friction is assigned directly as a vector with horizontal and vertical parts from
            // the table, not through AplicarFisica.
            if (frameAtual == FrameAtrito)
                personagem.Atrito = new Vector2(AtritoHorizontal, AtritoVertical);
            // Gravity enters only from FrameDescer, through the sixth AplicarFisica argument, with
            // every other argument zero.
            if (frameAtual == FrameDescer)
                personagem.AplicarFisica(0, 0, 0, 0, 0, Gravidade, true);
            personagem.AtualizarFisica();

            // The state continues while the character is grounded or still above the floor.
            // Reaching AlturaChao while airborne counts as landing.
            if (personagem.EstaNoChao || personagem.Posicao.Y < telaLuta.Cenario.AlturaChao)
                return;

            // Landing restores the grounded flag, zeroes physics and snaps Y to the floor,
            // removing any overshoot from the last step, before switching to Pousando with a spark
            // and sound.
            personagem.EstaNoChao = true;
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            personagem.Posicao = 
                new Vector2(personagem.Posicao.X, telaLuta.Cenario.AlturaChao);
            personagem.ControladorEstados.TrocarEstado("Pousando", 1);
            telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }

        protected override void OnAcertandoCorpo(
            DeteccaoColisoesAtaque deteccaoColisoesAtaque)
        {
            // Both ends are inclusive. With FrameInicioFala2 30 and FrameFimFala2 40, a body hit
            // on frame 30 or 40 plays fala2, but one on frame 41 does not.
            if (personagem.ControladorEstados.FrameAtual >= FrameInicioFala2
                && personagem.ControladorEstados.FrameAtual <= FrameFimFala2)
            {
                personagem.ControladorFalas.ReproduzirFala(fala2);
            }
        }
    }
}
