/*
 * A round announcement overlay. Two logo halves slide in 30 units per frame from opposite screen
 * edges until they meet. A full-screen card then shows the logo, spriteCombate and the round
 * number until framesSurgiu passes 60. After that the halves slide back out and Desapareceu is
 * set. Initialize must run before the other methods because it fetches the services and cells and
 * computes every position. Reiniciar restarts the sequence.
 */
#region

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;
using Zalvovo.Engine.Video;

#endregion

namespace Zalvovo.TrafMinimal.Telas.Hud
{
    public class OldAnuncioRound : IServico
    {
        private readonly Vector2 posicaoNumero = new Vector2(478, 203);
        /// <summary>
        /// This array is indexed by telaLuta.RoundAtual. Index 0 holds cell "128" and indices 1–9
        /// hold cells "119" to "127".
        /// </summary>
        private readonly Celula[] celulasNumeros = new Celula[10];
        private readonly Color corFundo = new Color(208, 214, 131);
        private TelaLuta telaLuta;
        private Zalvovo.Engine.Renderizador2D renderizador2D;
        private GerenciadorVideoJogo gerenciadorVideoJogo;
        private SpriteBatch spriteBatch;
        private SpriteEstatico spriteLogo;
        private SpriteEstatico spriteCombate;
        private SpriteEstatico spriteLogoEsquerda;
        private Vector2 posicaoInicialLogoEsquerda;
        private Vector2 posicaoFinalLogoEsquerda;
        private SpriteEstatico spriteLogoDireita;
        private Vector2 posicaoInicialLogoDireita;
        private Vector2 posicaoFinalLogoDireita;
        /// <summary>
        /// framesSurgiu counts Update calls after the slide-in has finished.
        /// </summary>
        private int framesSurgiu;
        /// <summary>
        /// framesDesaparecendo starts counting only once framesSurgiu exceeds 60. Its value chooses
        /// the one-frame background fill and the start of the slide-out.
        /// </summary>
        private int framesDesaparecendo;
        public bool Surgindo { get; private set; }
        public bool Desapareceu { get; private set; }

        public void Initialize()
        {
            this.spriteBatch = Servicos.Get<SpriteBatch>();
            this.gerenciadorVideoJogo = Servicos.Get<GerenciadorVideoJogo>();
            this.renderizador2D = Servicos.Get<Zalvovo.Engine.Renderizador2D>();
            this.telaLuta = Servicos.Get<TelaLuta>();
            var depositoSpritesheets = Servicos.Get<ContainerDepositos>().SpriteSheets("Interface");
            this.celulasNumeros[0] = depositoSpritesheets.ObterSpriteSheet("1").ObterCelula("128");
            for (var i = 1; i < 10; i++)
            {
                this.celulasNumeros[i] = depositoSpritesheets.ObterSpriteSheet("1").ObterCelula(($"{118 + i}"));
            }

            this.spriteCombate = new SpriteEstatico("Interface", "1", "129")
                { Posicao = new Vector2(132, 230) };
            this.spriteLogo = new SpriteEstatico("Interface", "1", "111");
            this.spriteLogoEsquerda = new SpriteEstatico("Interface", "1", "110");
            this.spriteLogoDireita = new SpriteEstatico("Interface", "1", "109");
            // The logo is centred horizontally at Y 42, and that position is the meeting point for
            // both halves.
            this.spriteLogo.Posicao =
                new Vector2(this.gerenciadorVideoJogo.CentroTela.X - this.spriteLogo.Celula.Superficie.Width / 2f, 42);
            this.posicaoFinalLogoEsquerda = this.spriteLogo.Posicao;
            // The right half's final X lines its right edge up with the logo's right edge less one
            // unit: logo X plus logo width minus 1 minus the half's width.
            this.posicaoFinalLogoDireita = new Vector2(this.spriteLogo.Posicao.X + this.spriteLogo.Celula.Superficie.Width - 1 - this.spriteLogoDireita.Celula.Superficie.Width, this.spriteLogo.Posicao.Y);
            // Both start positions are just off screen. The left half sits fully left of zero, and
            // the right half starts at the native width.
            this.posicaoInicialLogoEsquerda = new Vector2(-this.spriteLogoEsquerda.Celula.Superficie.Width, this.spriteLogo.Posicao.Y);
            this.posicaoInicialLogoDireita = new Vector2(this.gerenciadorVideoJogo.LarguraResolucaoNativa, this.spriteLogo.Posicao.Y);
        }

        /// <summary>
        /// Reiniciar resets the flags, counters and half positions but leaves the cells and
        /// computed positions from Initialize in place.
        /// </summary>
        public void Reiniciar()
        {
            this.Surgindo = true;
            this.spriteLogoEsquerda.Posicao = this.posicaoInicialLogoEsquerda;
            this.spriteLogoDireita.Posicao = this.posicaoInicialLogoDireita;
            this.framesDesaparecendo = 0;
            this.framesSurgiu = 0;
            this.Desapareceu = false;
        }

        public void Update(long frameJogo)
        {
            // The slide-out starts only after framesDesaparecendo passes 7. For the first seven
            // counted frames, the halves stay at their meeting point.
            if (this.framesDesaparecendo > 7)
            {
                // The Min and Max keep each half on the outer side of its meeting point. The
                // halves have no outer bound and keep moving 30 units per frame. Desapareceu is
                // set once both have reached or passed their starting positions.
                this.spriteLogoEsquerda.Posicao = new Vector2(Math.Min(this.spriteLogoEsquerda.Posicao.X - 30, this.posicaoFinalLogoEsquerda.X), this.spriteLogoEsquerda.Posicao.Y);
                this.spriteLogoDireita.Posicao = new Vector2(Math.Max(this.spriteLogoDireita.Posicao.X + 30, this.posicaoFinalLogoDireita.X), this.spriteLogoDireita.Posicao.Y);
                if (this.spriteLogoDireita.Posicao.X >= this.posicaoInicialLogoDireita.X && this.spriteLogoEsquerda.Posicao.X <= this.posicaoInicialLogoEsquerda.X)
                {
                    this.Desapareceu = true;
                }
            }

            if (this.Surgindo)
            {
                // The arrival check runs before the move, so Surgindo turns false one Update after
                // both halves reach their final spots. The clamps below make sure they land on
                // those spots exactly.
                if (this.spriteLogoEsquerda.Posicao == this.posicaoFinalLogoEsquerda && this.spriteLogoDireita.Posicao == this.posicaoFinalLogoDireita)
                {
                    this.Surgindo = false;
                }
                this.spriteLogoEsquerda.Posicao = new Vector2(Math.Min(this.spriteLogoEsquerda.Posicao.X + 30, this.posicaoFinalLogoEsquerda.X), this.spriteLogoEsquerda.Posicao.Y);
                this.spriteLogoDireita.Posicao = new Vector2(Math.Max(this.spriteLogoDireita.Posicao.X - 30, this.posicaoFinalLogoDireita.X), this.spriteLogoDireita.Posicao.Y);
            }
            else
            {
                // This counter grows on every Update after the slide-in and is reset only by
                // Reiniciar.
                this.framesSurgiu++;
            }

            // Once framesSurgiu reaches 61, every Update also advances the disappearing counter.
            if (this.framesSurgiu > 60)
            {
                this.framesDesaparecendo++;
            }
        }

        public void Draw()
        {
            var matrizProjecao = this.gerenciadorVideoJogo.MatrizProjecao;
            // Draw opens and closes its own SpriteBatch with the native projection matrix, so it
            // must not be called while that shared batch is already begun.
            this.spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, matrizProjecao);
            // The background is filled on one frame only, underneath the halves, as the
            // disappearing count begins.
            if (this.framesDesaparecendo == 1)
            {
                this.renderizador2D.DesenharRetangulo(new Rectangle(0, 0, this.gerenciadorVideoJogo.LarguraResolucaoNativa, this.gerenciadorVideoJogo.AlturaResolucaoNativa), this.corFundo, true);
            }
            // During the slide-in and the slide-out only the two halves are drawn. In between, the
            // full card is drawn.
            if (this.Surgindo || this.framesDesaparecendo > 0)
            {
                this.spriteLogoEsquerda.Draw();
                this.spriteLogoDireita.Draw();
            }
            else
            {
                this.renderizador2D.DesenharRetangulo(new Rectangle(0, 0, this.gerenciadorVideoJogo.LarguraResolucaoNativa, this.gerenciadorVideoJogo.AlturaResolucaoNativa), this.corFundo, true);
                this.spriteLogo.Draw();
                this.spriteCombate.Draw();
                // The round number is drawn straight through the SpriteBatch. RoundAtual must stay
                // between 0 and 9, or the array index throws.
                this.spriteBatch.Draw(this.celulasNumeros[this.telaLuta.RoundAtual].SpriteSheet.Textura, this.posicaoNumero, this.celulasNumeros[this.telaLuta.RoundAtual].Superficie, Color.White);
            }
            this.spriteBatch.End();
        }

        public void UnloadContent()
        {
        }
    }
}
