/*
 * Runs Lourenco's second special, started while standing. Entry costs 200 Gana, adds a spark and a
 * sound, and resets a counter on PersonagemLourenco. Update drives a timeline of configured
 * frames: it starts slow motion on the opponent, reads the held direction to choose an impulse
 * pair, launches the jump with that pair, then nudges horizontal speed every later frame from the
 * held direction. It then restores control, and on landing snaps to the floor and switches to
 * "Especial2EmPePousando". FrameSegurarDirecional must come before FrameImpulso, or the launch
 * uses the impulses left from the previous use, which are zero on the first use.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    using System.Collections.Generic;
    using Microsoft.Xna.Framework;
    using Zalvovo.Engine;
    using Zalvovo.TrafMinimal.Jogabilidade;
    using Zalvovo.TrafMinimal.New;
    using Zalvovo.TrafMinimal.Som;
    using Zalvovo.TrafMinimal.Sparks;

    public class EstadoEspecial2EmPe : EstadoPersonagem
    {
        public EstadoEspecial2EmPe(Personagem personagem) : base("Especial2EmPe", "Especial02Comeco", personagem)
        {
            // This flags the state as a special move.
            this.Especial = true;
        }

        #region Constantes

        private float Gravidade
        {
            get { return Constantes.Lourenco.Float("Especial2EmPe.Gravidade"); }
        }

        private float ImpulsoHorizontalNormal
        {
            get { return Constantes.Lourenco.Float("Especial2EmPe.ImpulsoHorizontalNormal"); }
        }

        private float ImpulsoVerticalNormal
        {
            get { return Constantes.Lourenco.Float("Especial2EmPe.ImpulsoVerticalNormal"); }
        }

        private float ImpulsoHorizontalTras
        {
            get { return Constantes.Lourenco.Float("Especial2EmPe.ImpulsoHorizontalTras"); }
        }

        private float ImpulsoVerticalTras
        {
            get { return Constantes.Lourenco.Float("Especial2EmPe.ImpulsoVerticalTras"); }
        }

        private float ImpulsoHorizontalFrente
        {
            get { return Constantes.Lourenco.Float("Especial2EmPe.ImpulsoHorizontalFrente"); }
        }

        private float ImpulsoVerticalFrente
        {
            get { return Constantes.Lourenco.Float("Especial2EmPe.ImpulsoVerticalFrente"); }
        }

        private int FrameSegurarDirecional
        {
            get { return Constantes.Lourenco.Int("Especial2EmPe.FrameSegurarDirecional"); }
        }

        private int FrameImpulso
        {
            get { return Constantes.Lourenco.Int("Especial2EmPe.FrameImpulso"); }
        }

        private int FrameControlavel
        {
            get { return Constantes.Lourenco.Int("Especial2EmPe.FrameControlavel"); }
        }

        private float AcrescimoVelocidadeHorizontal
        {
            get { return Constantes.Lourenco.Float("Especial2EmPe.AcrescimoVelocidadeHorizontal"); }
        }

        private int TotalFrames
        {
            get { return Constantes.Lourenco.Int("Especial2EmPe.TotalFrames"); }
        }

        private int InicioPausa
        {
            get { return Constantes.Lourenco.Int("Especial2EmPe.InicioPausa"); }
        }

        private int FimPausa
        {
            get { return Constantes.Lourenco.Int("Especial2EmPe.FimPausa"); }
        }

        #endregion

        /// <summary>
        /// These are written by DefinirVelocidadesDeImpulsos and read at FrameImpulso. They persist
        /// on the instance between uses.
        /// </summary>
        private float impulsoHorizontalEscolhido;
        private float impulsoVerticalEscolhido;

        public override bool DeAtaque
        {
            get { return true; }
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado> {new FalaEstado("080", 5)};
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "Especial2EmPeBaixo",
                "Especial2EmPeCima",
                "Especial2EmPeFrente",
                "Especial2EmPeTras",
                "Especial2EmPeSolto",
                "Especial2EmPeParedeDaDireita",
                "Especial2EmPeParedeDaEsquerda",
            };
        }

        protected override void OnInicializar()
        {
            this.CorrigirLado(false);
            this.personagem.EstaControlavel = false;

            this.telaLuta.InserirSpark(new Especial(this.personagem), New.PosicaoNaCamada.Frente);

            // Entering the state costs 200 Gana.
            this.personagem.Gana -= 200;
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Magia_Pegando").Play();

            var personagemLourenco = ((PersonagemLourenco) this.personagem);
            // The counter is reset at each entry, so counts from an earlier use do not carry over.
            personagemLourenco.VezesQueFezBotaoSoltoNoEspecial = 0;
        }

        public override void Update(int frameAtual)
        {
            // Player one's pause starts one frame later. For example, with InicioPausa 10, player
            // one triggers at frame 11 and player two at frame 10.
            var j1 = this.personagem.IndiceJogador == IndiceJogador.Um ? 1 : 0;
            if (frameAtual == this.InicioPausa + j1)
            {
                // The slow motion is placed on the opponent, not on this character.
                this.adversario.SlowMotion = new SlowMotion(this.TotalFrames, this.InicioPausa, this.FimPausa);
            }

            if (frameAtual == this.FrameSegurarDirecional)
            {
                this.DefinirVelocidadesDeImpulsos();
            }

            if (frameAtual == this.FrameImpulso)
            {
                // Clearing EstaNoChao here is what arms the landing check below.
                this.personagem.EstaNoChao = false;

                // The chosen horizontal and vertical impulses go first and this state's gravity
                // goes last, with the three middle values zero.
                this.personagem.AplicarFisica(this.impulsoHorizontalEscolhido, this.impulsoVerticalEscolhido, 0f, 0f, 0f, this.Gravidade);

                this.telaLuta.InserirSpark(new Pulo(this.personagem), New.PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
            }

            // From the frame after the launch onward, held input adds to horizontal speed on every
            // frame.
            if (frameAtual > this.FrameImpulso)
            {
                this.AjustarVelocidadeHorizontal();
            }

            if (frameAtual == this.FrameControlavel)
            {
                this.personagem.EstaControlavel = true;
            }

            this.personagem.AtualizarFisica();

            // The EstaNoChao test keeps the frames before FrameImpulso, when the character is
            // still standing at floor height, from being treated as a landing.
            if (!this.personagem.EstaNoChao && this.personagem.Posicao.Y >= this.telaLuta.Cenario.AlturaChao)
            {
                this.personagem.EstaNoChao = true;
                // All physics values are zeroed so the character stops moving.
                this.personagem.AplicarFisica(0f, 0f, 0f, 0f, 0f, 0f);

                // Y is clamped to AlturaChao, because the last physics step may have carried the
                // character past the floor.
                this.personagem.Posicao = new Vector2(this.personagem.Posicao.X, this.telaLuta.Cenario.AlturaChao);

                this.personagem.ControladorEstados.TrocarEstado("Especial2EmPePousando");
            }
        }

        #region Métodos Privados

        private void DefinirVelocidadesDeImpulsos()
        {
            // Up, down and no direction all share the normal pair, while forward and back each
            // take their own. Any other value leaves the fields unchanged.
            switch (this.GetDirecionalHorizontalSegurado())
            {
                case DirecionalSegurado.Nenhum:
                case DirecionalSegurado.Cima:
                case DirecionalSegurado.Baixo:
                    this.impulsoHorizontalEscolhido = this.ImpulsoHorizontalNormal;
                    this.impulsoVerticalEscolhido = this.ImpulsoVerticalNormal;
                    break;
                case DirecionalSegurado.Frente:
                    this.impulsoHorizontalEscolhido = this.ImpulsoHorizontalFrente;
                    this.impulsoVerticalEscolhido = this.ImpulsoVerticalFrente;
                    break;
                case DirecionalSegurado.Tras:
                    this.impulsoHorizontalEscolhido = this.ImpulsoHorizontalTras;
                    this.impulsoVerticalEscolhido = this.ImpulsoVerticalTras;
                    break;
            }
        }

        private void AjustarVelocidadeHorizontal()
        {
            // This reads screen direction (right or left), not forward or back relative to the
            // opponent.
            var direcao = this.GetDirecaoHorizontalSegurada();

            if (direcao == DirecaoSegurada.Nenhuma)
                return;

            // The nudge accumulates frame by frame. For example, with an increment of 0.1 and
            // right held for 10 frames, a velocity of 2 grows to 3.
            var acrescimo = direcao == DirecaoSegurada.Direita ? this.AcrescimoVelocidadeHorizontal : -this.AcrescimoVelocidadeHorizontal;
            this.personagem.Velocidade = new Vector2(this.personagem.Velocidade.X + acrescimo, this.personagem.Velocidade.Y);
        }

        #endregion
    }
}
