/*
 * Drives flight using two counters kept on PersonagemCristiano. FramesSeMantemVoando counts frames
 * aloft. FramesSoltouTraf starts counting once traf is released. While traf is held, the fall is
 * capped at a slow speed. After release, control returns and a stronger gravity applies. Once
 * FramesParaCairBruscamente release frames pass, or the opponent's life reaches zero, the state
 * hands over to "PararVoo"; reaching floor height hands over to "PousarVoo" instead. The counters
 * are only incremented here, never reset, so their values on entry come from whatever set them
 * before.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoVoando : EstadoPersonagem
    {
        /// <summary>
        /// Update relies on the character being a PersonagemCristiano; the as cast yields null for
        /// any other type.
        /// </summary>
        private readonly PersonagemCristiano cristiano;

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="EstadoVoando"/>.
        /// </summary>
        /// <param name="personagem">A Personagem.</param>
        public EstadoVoando(Personagem personagem) : base("Voando", "Voo", personagem)
        {
            this.cristiano = personagem as PersonagemCristiano;
        }

        /// <summary>
        /// Gera uma coleção de Ids das próximas possíveis ações do Estado.
        /// </summary>
        /// <returns>Coleção de ids das próximas possíveis  ações do Estado.</returns>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "Especial1NoAr",
                "TrafBaixoNoAr",
                "TrafFrenteNoAr",
                "TrafTrasNoAr",
                "ImpulsoVoo",
                "TrafNoAr",
            };
        }

        /// <summary>
        /// Each tuning property reads Constantes.Cristiano on every access, so nothing is cached
        /// between frames.
        /// </summary>
        private float GravidadeSuave { get { return Constantes.Cristiano.Float("Voando.GravidadeSuave"); } }
        private float VelocidadeMaximaQuedaSuave { get { return Constantes.Cristiano.Float("Voando.VelocidadeMaximaQuedaSuave"); } }
        private float FramesAteComecarDescerSuave { get { return Constantes.Cristiano.Float("Voando.FramesAteComecarDescerSuave"); } }
        private float GravidadeIntermediaria { get { return Constantes.Cristiano.Float("Voando.GravidadeIntermediaria"); } }
        private float GravidadeBrusca { get { return Constantes.Cristiano.Float("Voando.GravidadeBrusca"); } }
        private float AceleracaoHorizontal { get { return Constantes.Cristiano.Float("Voando.AceleracaoHorizontal"); } }
        private float VelocidadeMaximaHorizontal { get { return Constantes.Cristiano.Float("Voando.VelocidadeMaximaHorizontal"); } }
        private int FramesParaCairBruscamente { get { return Constantes.Cristiano.Int("Voando.FramesParaCairBruscamente"); } }
        private int FrameSom { get { return Constantes.Cristiano.Int("Voando.FrameSom"); } }
        private float MultiplicadorFreio { get { return Constantes.Cristiano.Float("Voando.MultiplicadorFreio"); } }

        /// <summary>
        /// Representa algo a ser realizado ao inicializar o estado.
        /// </summary>
        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = false;
        }

        /// <summary>
        /// Chamado a cada frame enquanto o Estado está ativo.
        /// </summary>
        /// <param name="frameAtual">O frame Atual.</param>
        public override void Update(int frameAtual)
        {
            // Counts every frame in this state, including those after release; it is compared
            // later with FramesAteComecarDescerSuave.
            this.cristiano.FramesSeMantemVoando++;

            // Uses the animation's own frame counter, not the frameAtual argument.
            if (this.personagem.Sprite.ControladorAnimacoes.FrameAtual == this.FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
            }

            // When CorrigirLado reports a side change, the turn animation replaces the flight one;
            // the next check swaps back once it ends.
            if (this.CorrigirLado(false))
            {
                this.personagem.Sprite.ControladorAnimacoes.TrocarAnimacao("VooVira", false, 0);
            }

            if (this.personagem.Sprite.ControladorAnimacoes.AnimacaoAtual.Id == "VooVira" && this.AnimacaoChegouAoFim())
            {
                this.personagem.Sprite.ControladorAnimacoes.TrocarAnimacao("Voo", false, 0);
            }

            this.AjustarVelocidadeHorizontal();

            // Once above zero, the counter keeps growing even if traf is held again, so a release
            // cannot be undone. Example: release on one frame sets it to 1, and holding again on
            // the next frame still takes it to 2.
            if (!this.TrafEstaSegurado() || this.cristiano.FramesSoltouTraf > 0)
            {
                this.cristiano.FramesSoltouTraf++;
            }

            // Intermediate gravity is set before AtualizarFisica, so it takes effect in this same
            // frame.
            if (this.cristiano.FramesSoltouTraf > 0)
            {
                this.personagem.Aceleracao = new Vector2(this.personagem.Aceleracao.X, this.GravidadeIntermediaria);
                this.personagem.EstaControlavel = true;
            }

            // If FramesParaCairBruscamente were 6 and traf was released on frame 10, the counter
            // would reach 6 on frame 15 and the switch would happen then. Returning skips this
            // frame's physics step and landing check, and leaves the abrupt gravity on the
            // character.
            if (this.cristiano.FramesSoltouTraf >= this.FramesParaCairBruscamente || this.adversario.Vida <= 0)
            {
                this.personagem.Aceleracao = new Vector2(this.personagem.Aceleracao.X, this.GravidadeBrusca);
                this.personagem.ControladorEstados.TrocarEstado("PararVoo", 1);
                return;
            }

            this.personagem.AtualizarFisica();

            // Soft gravity is applied only while the vertical acceleration is exactly zero, which
            // is also the value the cap below writes.
            if (this.cristiano.FramesSeMantemVoando >= this.FramesAteComecarDescerSuave && this.personagem.Aceleracao.Y == 0)
            {
                this.personagem.Aceleracao = new Vector2(this.personagem.Aceleracao.X, this.GravidadeSuave);
            }
            // Caps the held-traf fall. After this, the frames alternate: one frame the check above
            // reapplies soft gravity, and the next frame this check pins Velocidade.Y back to
            // VelocidadeMaximaQuedaSuave with zero acceleration.
            if (this.personagem.Velocidade.Y >= this.VelocidadeMaximaQuedaSuave && this.cristiano.FramesSoltouTraf == 0)
            {
                this.personagem.Aceleracao = new Vector2(this.personagem.Aceleracao.X, 0);
                this.personagem.Velocidade = new Vector2(this.personagem.Velocidade.X, this.VelocidadeMaximaQuedaSuave);
            }

            // A larger Y counts as lower, so any Y at or past AlturaChao counts as landing.
            if (this.personagem.Posicao.Y >= this.cenario.AlturaChao)
            {
                this.personagem.ControladorEstados.TrocarEstado("PousarVoo", 1);
            }
        }

        /// <summary>
        /// Holding a direction clears friction and accelerates toward that direction up to
        /// VelocidadeMaximaHorizontal. With no direction held, the X acceleration drops to zero and
        /// AceleracaoHorizontal becomes the X friction instead.
        /// </summary>
        private void AjustarVelocidadeHorizontal()
        {
            EstadoPersonagem.DirecaoSegurada direcaoSegurada = this.GetDirecaoHorizontalSegurada();
            float multiplicadorFreio = 1;

            if (direcaoSegurada == EstadoPersonagem.DirecaoSegurada.Direita)
            {
                this.personagem.Atrito = Vector2.Zero;

                // Holding against the current motion scales the push by MultiplicadorFreio.
                // Example: while moving left at X = -3 with right held, the push is
                // AceleracaoHorizontal × MultiplicadorFreio until X becomes non-negative.
                if (this.personagem.Velocidade.X < 0)
                {
                    multiplicadorFreio = this.MultiplicadorFreio;
                }

                // At or past the cap, the speed is clamped and the X acceleration zeroed, so the
                // speed cannot pass the cap.
                if (this.personagem.Velocidade.X >= this.VelocidadeMaximaHorizontal)
                {
                    this.personagem.Velocidade = new Vector2(this.VelocidadeMaximaHorizontal, this.personagem.Velocidade.Y);
                    this.personagem.Aceleracao = new Vector2(0, this.personagem.Aceleracao.Y);
                }
                else
                {
                    this.personagem.Aceleracao = new Vector2(this.AceleracaoHorizontal * multiplicadorFreio, this.personagem.Aceleracao.Y);
                }
            }
            else if (direcaoSegurada == EstadoPersonagem.DirecaoSegurada.Esquerda)
            {
                this.personagem.Atrito = Vector2.Zero;

                if (this.personagem.Velocidade.X > 0)
                {
                    multiplicadorFreio = this.MultiplicadorFreio;
                }

                if (this.personagem.Velocidade.X <= -this.VelocidadeMaximaHorizontal)
                {
                    this.personagem.Velocidade = new Vector2(-this.VelocidadeMaximaHorizontal, this.personagem.Velocidade.Y);
                    this.personagem.Aceleracao = new Vector2(0, this.personagem.Aceleracao.Y);
                }
                else
                {
                    this.personagem.Aceleracao = new Vector2(-this.AceleracaoHorizontal * multiplicadorFreio, this.personagem.Aceleracao.Y);
                }
            }
            else
            {
                this.personagem.Aceleracao = new Vector2(0, this.personagem.Aceleracao.Y);
                this.personagem.Atrito = new Vector2(this.AceleracaoHorizontal, this.personagem.Atrito.Y);
            }
        }
    }
}
