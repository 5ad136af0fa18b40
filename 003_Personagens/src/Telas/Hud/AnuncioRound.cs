/*
 * Round announcement drawn over the fight. Two logo halves slide in from the screen edges, the
 * full title card with the round number stays for about 60 updates, and then the halves slide back
 * out until Desapareceu turns true. Initialize runs once to load sprites and compute positions,
 * Reiniciar runs before each announcement, and Update and Draw then run each frame. Surgindo and
 * framesDesaparecendo decide which sprites Draw shows.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;
using Zalvovo.Engine.Video;

namespace Zalvovo.TrafMinimal.Telas.Hud
{
    public class AnuncioRound : IServico
    {
        private TelaLuta telaLuta;
        private Renderizador2D renderizador2D;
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
        private SpriteEstatico spriteFundo;

        private readonly Vector2 posicaoNumero = new Vector2(478, 203);
        /// <summary>
        /// Initialize fills only indices 0 to 3, so RoundAtual has to stay within 0 to 3 when the
        /// number is drawn.
        /// </summary>
        private readonly Celula[] celulasNumeros = new Celula[10];

        private int framesSurgiu;
        private int framesDesaparecendo;

        public bool Surgindo { get; private set; }
        public bool Desapareceu { get; private set; }

        public void Initialize()
        {
            spriteBatch = Servicos.Get<SpriteBatch>();
            gerenciadorVideoJogo = Servicos.Get<GerenciadorVideoJogo>();
            renderizador2D = Servicos.Get<Renderizador2D>();
            telaLuta = Servicos.Get<TelaLuta>();

            var containerDepositos = Servicos.Get<ContainerDepositos>();
            DepositoSpriteSheets depositoInterface = containerDepositos.SpriteSheets("Interface");
            celulasNumeros[0] = depositoInterface.ObterSpriteSheet("1").ObterCelula("128");
            for (int i = 1; i < 4; i++)
            {
                celulasNumeros[i] = depositoInterface.ObterSpriteSheet("2").ObterCelula("Num" + i);
            }

            spriteFundo = new SpriteEstatico("Interface", "2", "bgcomb");
            // Centers the background on the screen center, with an extra half pixel on X.
            spriteFundo.Posicao = new Vector2(gerenciadorVideoJogo.CentroTela.X - spriteFundo.Celula.Superficie.Width / 2f + .5f, gerenciadorVideoJogo.CentroTela.Y - spriteFundo.Celula.Superficie.Height / 2f);
            spriteCombate = new SpriteEstatico("Interface", "2", "combate") { Posicao = new Vector2(205, 230) };
            spriteLogo = new SpriteEstatico("Interface", "2", "traf");
            spriteLogoEsquerda = new SpriteEstatico("Interface", "1", "110");
            spriteLogoDireita = new SpriteEstatico("Interface", "1", "109");

            // The full logo is centered horizontally at y 42. The left half rests on the logo's
            // left edge, and the right half rests with its right edge one pixel left of the
            // logo's. Example: logo X 220 and width 200 with a right half of width 100 gives 220 +
            // 200 − 1 − 100 = 319.
            spriteLogo.Posicao = new Vector2(gerenciadorVideoJogo.CentroTela.X - spriteLogo.Celula.Superficie.Width / 2f, 42);
            posicaoFinalLogoEsquerda = spriteLogo.Posicao;
            posicaoFinalLogoDireita = new Vector2(spriteLogo.Posicao.X + spriteLogo.Celula.Superficie.Width - 1 - spriteLogoDireita.Celula.Superficie.Width, spriteLogo.Posicao.Y);
            // Start positions lie just outside the native resolution: the left half fully past the
            // left edge, and the right half beginning at the right edge.
            posicaoInicialLogoEsquerda = new Vector2(-spriteLogoEsquerda.Celula.Superficie.Width, spriteLogo.Posicao.Y);
            posicaoInicialLogoDireita = new Vector2(gerenciadorVideoJogo.LarguraResolucaoNativa, spriteLogo.Posicao.Y);
        }

        /// <summary>
        /// Depends on the positions computed in Initialize, so it must run after it.
        /// </summary>
        public void Reiniciar()
        {
            Surgindo = true;
            spriteLogoEsquerda.Posicao = posicaoInicialLogoEsquerda;
            spriteLogoDireita.Posicao = posicaoInicialLogoDireita;
            framesDesaparecendo = 0;
            framesSurgiu = 0;
            Desapareceu = false;
        }

        public void Update(long frameJogo)
        {
            // Slide-out: once framesDesaparecendo passes 7, each half moves 30 pixels per update
            // outward, and Min and Max keep it from crossing back past its resting spot.
            // Desapareceu is set once both halves reach or pass their start positions.
            if (framesDesaparecendo > 7)
            {
                spriteLogoEsquerda.Posicao = new Vector2(Math.Min(spriteLogoEsquerda.Posicao.X - 30, posicaoFinalLogoEsquerda.X), spriteLogoEsquerda.Posicao.Y);
                spriteLogoDireita.Posicao = new Vector2(Math.Max(spriteLogoDireita.Posicao.X + 30, posicaoFinalLogoDireita.X), spriteLogoDireita.Posicao.Y);

                if (spriteLogoDireita.Posicao.X >= posicaoInicialLogoDireita.X && spriteLogoEsquerda.Posicao.X <= posicaoInicialLogoEsquerda.X)
                {
                    Desapareceu = true;
                }
            }

            if (Surgindo)
            {
                // The arrival check runs before the move, so Surgindo turns false one update after
                // both halves come to rest. A left half starting at −100 and heading for 220 needs
                // 11 moves, the last one clamped, and then one more update.
                if (spriteLogoEsquerda.Posicao == posicaoFinalLogoEsquerda && spriteLogoDireita.Posicao == posicaoFinalLogoDireita)
                {
                    Surgindo = false;
                }

                spriteLogoEsquerda.Posicao = new Vector2(Math.Min(spriteLogoEsquerda.Posicao.X + 30, posicaoFinalLogoEsquerda.X), spriteLogoEsquerda.Posicao.Y);
                spriteLogoDireita.Posicao = new Vector2(Math.Max(spriteLogoDireita.Posicao.X - 30, posicaoFinalLogoDireita.X), spriteLogoDireita.Posicao.Y);
            }
            else
            {
                // framesSurgiu keeps counting through the slide-out. On the update it reaches 61,
                // framesDesaparecendo starts counting as well, and the halves begin moving once
                // that passes 7.
                framesSurgiu++;
            }

            if (framesSurgiu > 60)
            {
                framesDesaparecendo++;
            }
        }

        public void Draw()
        {
            Matrix matrizResolucaoNativa = gerenciadorVideoJogo.MatrizProjecao;
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, matrizResolucaoNativa);

            // On the first disappearing frame the background is drawn once under the halves; after
            // that only the halves are drawn.
            if (framesDesaparecendo == 1)
            {
                spriteFundo.Draw();
            }

            // While the halves slide in or out, only they are drawn. In between, the full card is
            // drawn, with the round number cell taken straight from the interface texture.
            if (Surgindo || framesDesaparecendo > 0)
            {
                spriteLogoEsquerda.Draw();
                spriteLogoDireita.Draw();
            }
            else
            {
                spriteFundo.Draw();
                spriteLogo.Draw();
                spriteCombate.Draw();
                spriteBatch.Draw(celulasNumeros[telaLuta.RoundAtual].SpriteSheet.Textura, posicaoNumero, celulasNumeros[telaLuta.RoundAtual].Superficie, Color.White);
            }
            spriteBatch.End();
        }

        public void UnloadContent()
        {
        }
    }
}
