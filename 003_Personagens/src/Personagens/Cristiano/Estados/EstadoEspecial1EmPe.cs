/*
 * Runs a special move that costs 200 Gana and takes control away on entry. Each frame it may slow
 * the adversary down, plays alternating strong and weak jump sounds on set animation frames, and
 * launches the character at FramePulo. After the launch, the held direction steers the character
 * sideways until it lands, which switches to "Especial1EmPePousando". Every timing and force value
 * is read from Constantes.Cristiano by key each time it is used.
 */
using System.Collections.Generic;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoEspecial1EmPe : EstadoPersonagem
    {
        public EstadoEspecial1EmPe(Personagem personagem)
            : base("Especial1EmPe", "Especial01", personagem)
        {
            Especial = true;
        }

        /// <summary>
        /// Marks the whole move as an attack, so the adversary's standing block action can fire at
        /// any point during it.
        /// </summary>
        public override bool DeAtaque { get { return true; } }

        private float ImpulsoHorizontal { get { return Constantes.Cristiano.Float("Especial1EmPe.ImpulsoHorizontal"); } }
        private float Gravidade { get { return Constantes.Cristiano.Float("Especial1EmPe.Gravidade"); } }
        private float ImpulsoVertical { get { return Constantes.Cristiano.Float("Especial1EmPe.ImpulsoVertical"); } }
        /// <summary>
        /// FrameSom1, FrameSom3 and FrameSom5 play "Pulo Forte", while FrameSom2, FrameSom4 and
        /// FrameSom6 play "Pulo Fraco". All six are compared against the animation frame, not
        /// frameAtual.
        /// </summary>
        private int FramePulo { get { return Constantes.Cristiano.Int("Especial1EmPe.FramePulo"); } }
        private int FrameSom1 { get { return Constantes.Cristiano.Int("Especial1EmPe.FrameSom1"); } }
        private int FrameSom2 { get { return Constantes.Cristiano.Int("Especial1EmPe.FrameSom2"); } }
        private int FrameSom3 { get { return Constantes.Cristiano.Int("Especial1EmPe.FrameSom3"); } }
        private int FrameSom4 { get { return Constantes.Cristiano.Int("Especial1EmPe.FrameSom4"); } }
        private int FrameSom5 { get { return Constantes.Cristiano.Int("Especial1EmPe.FrameSom5"); } }
        private int FrameSom6 { get { return Constantes.Cristiano.Int("Especial1EmPe.FrameSom6"); } }
        private float AcrescimoVelocidadeHorizontal { get { return Constantes.Cristiano.Float("Especial1EmPe.AcrescimoVelocidadeHorizontal"); } }

        /// <summary>
        /// These three values are passed together into the SlowMotion given to the adversary.
        /// </summary>
        private int TotalFrames { get { return Constantes.Cristiano.Int("Especial1EmPe.TotalFrames"); } }
        private int InicioPausa { get { return Constantes.Cristiano.Int("Especial1EmPe.InicioPausa"); } }
        private int FimPausa { get { return Constantes.Cristiano.Int("Especial1EmPe.FimPausa"); } }


        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>()
            {
                new FalaEstado("ASASDAPURGAÇÃO1", 3),
                new FalaEstado("ASASDAPURGAÇÃO2", 3)
            };
        }

        protected override void OnInicializar()
        {
            CorrigirLado(false);

            personagem.EstaControlavel = false;
            telaLuta.InserirSpark(new Zalvovo.TrafMinimal.Sparks.Especial(personagem), PosicaoNaCamada.Frente);
            // The 200 Gana is spent here on entry, not in the action that picked this state.
            personagem.Gana -= 200;
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Magia_Pegando").Play();
        }

        public override void Update(int frameAtual)
        {
            // The slow motion starts one frame later for player one. For example, with InicioPausa
            // 10 it triggers at frame 11 for IndiceJogador.Um and at frame 10 otherwise. It is set
            // on the adversary, not on this character.
            if (frameAtual == InicioPausa + (personagem.IndiceJogador == IndiceJogador.Um ? 1 : 0))
            {
                //pausa
                adversario.SlowMotion = new SlowMotion(TotalFrames, InicioPausa, FimPausa);
            }
            // These sound checks run every frame the animation sits on a listed frame index. If
            // two constants share the same index, both sounds play on that frame.
            if (personagem.Sprite.ControladorAnimacoes.FrameAtual == FrameSom1 || personagem.Sprite.ControladorAnimacoes.FrameAtual == FrameSom3 || personagem.Sprite.ControladorAnimacoes.FrameAtual == FrameSom5)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
            }
            if (personagem.Sprite.ControladorAnimacoes.FrameAtual == FrameSom2 || personagem.Sprite.ControladorAnimacoes.FrameAtual == FrameSom4 || personagem.Sprite.ControladorAnimacoes.FrameAtual == FrameSom6)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
            }
            // The launch frame: EstaNoChao must be cleared here, because the landing check below
            // only fires while airborne.
            if (frameAtual == FramePulo)
            {
                personagem.EstaNoChao = false;
                personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade, true);
                telaLuta.InserirSpark(new Zalvovo.TrafMinimal.Sparks.Pulo(personagem), PosicaoNaCamada.Frente);
                // The dash spark is given the opposite of the facing direction.
                telaLuta.InserirSpark(new Zalvovo.TrafMinimal.Sparks.Dash(personagem.Posicao, !personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
            }

            // Steering begins on the frame after the launch, so the launch velocity is left
            // untouched on the frame it is applied.
            if (frameAtual > FramePulo)
            {
                AjustarVelocidadeHorizontal();
            }

            // Physics runs after any steering, so this frame's added velocity already moves the
            // character.
            personagem.AtualizarFisica();

            // The !EstaNoChao guard keeps this from firing before FramePulo, while the character
            // is still on the ground.
            if (personagem.Posicao.Y >= telaLuta.Cenario.AlturaChao && !personagem.EstaNoChao)
            {
                personagem.ControladorEstados.TrocarEstado("Especial1EmPePousando", 1);
            }
        }

        /// <summary>
        /// Adds AcrescimoVelocidadeHorizontal to the X velocity on every frame a direction is held,
        /// and the additions pile up. For example, 0.5 held right for 4 frames adds 2.0, and held
        /// left subtracts it. Direita and the other values are screen directions, not facing. No
        /// limit is applied here.
        /// </summary>
        private void AjustarVelocidadeHorizontal()
        {
            var direcao = GetDirecaoHorizontalSegurada();
            if (direcao == DirecaoSegurada.Nenhuma)
            {
                return;
            }
            float acrescimo = direcao == DirecaoSegurada.Direita ? AcrescimoVelocidadeHorizontal : -AcrescimoVelocidadeHorizontal;
            personagem.Velocidade += new Microsoft.Xna.Framework.Vector2(acrescimo, 0);
        }
    }
}
