/*
 * Life panel for one side of the HUD. It draws a frame cell and five BolaLife orbs, each covering
 * a 20-point slice of life, and forwards Update and Draw to the orbs. On the right side the panel
 * is mirrored and the orbs are laid out from right to left.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;

namespace Zalvovo.TrafMinimal.Telas.Hud
{
    public class PainelLife
    {
        private const string IdCelulaPainel = "171";
        /// <summary>
        /// Horizontal spacing in pixels between the starting points of neighbouring orbs.
        /// </summary>
        private const int DistanciaEntreBolasLife = 40;

        private readonly SpriteBatch spriteBatch;
        private readonly Celula celulaPainel;

        private readonly bool esquerda;

        private readonly List<BolaLife> bolasLife;

        private readonly Vector2 posicaoPainelEsquerda = new Vector2(0, 36);
        private readonly Vector2 posicaoPainelDireita = new Vector2(340, 36);

        private readonly Vector2 posicaoPrimeiraBolaLifeEsquerda = new Vector2(105, 49);
        private readonly Vector2 posicaoPrimeiraBolaLifeDireita = new Vector2(375, 49);

        public PainelLife(bool esquerda)
        {
            this.esquerda = esquerda;

            this.spriteBatch = Servicos.Get<SpriteBatch>();

            ContainerDepositos containerDepositos = Servicos.Get<ContainerDepositos>();
            DepositoSpriteSheets depositoSpriteSheets = containerDepositos.SpriteSheets("Interface");
            this.celulaPainel = depositoSpriteSheets.ObterSpriteSheet("2").ObterCelula(IdCelulaPainel);

            this.bolasLife = new List<BolaLife>();

            // Left orbs sit at x = 105, 145, 185, 225 and 265. Right orbs start at 375 + 160 = 535
            // and step left to 375, so orb 0 is the outermost on both sides.
            for (int i = 0; i < 5; i++)
            {
                Vector2 posicaoBolaLife;
                if (esquerda)
                    posicaoBolaLife = new Vector2(this.posicaoPrimeiraBolaLifeEsquerda.X + i * DistanciaEntreBolasLife, posicaoPrimeiraBolaLifeEsquerda.Y);
                else
                    posicaoBolaLife = new Vector2((this.posicaoPrimeiraBolaLifeDireita.X + 160) - (i * DistanciaEntreBolasLife), posicaoPrimeiraBolaLifeDireita.Y);

                // Orb i covers life values 1 + 20i to 20 + 20i. Orb 0 gets 1 to 20 and orb 4 gets
                // 81 to 100.
                this.bolasLife.Add(new BolaLife(esquerda, 1 + 20 * i, 20 + 20 * i, posicaoBolaLife));
            }
        }

        public void Update(long frameAtual)
        {
            foreach (BolaLife bola in this.bolasLife)
                bola.Update(frameAtual);
        }

        public void Draw()
        {
            Vector2 posicao = this.esquerda ? this.posicaoPainelEsquerda : this.posicaoPainelDireita;
            // The right panel reuses the left cell, flipped horizontally.
            SpriteEffects espelhamento = this.esquerda ? SpriteEffects.None : SpriteEffects.FlipHorizontally;

            this.spriteBatch.Draw(this.celulaPainel.SpriteSheet.Textura, posicao, this.celulaPainel.Superficie, Color.White, 0f, Vector2.Zero, 1, espelhamento, 0);

            // The orbs are drawn after the panel, so they appear over it in the same sprite batch.
            foreach (BolaLife bola in this.bolasLife)
                bola.Draw();
        }
    }
}
