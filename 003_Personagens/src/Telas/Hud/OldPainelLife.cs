/*
 * Life panel for one side of the HUD: the constructor picks that side's panel cell from the
 * "Interface" sprite sheets and lays out five BolaLife objects, Update forwards the frame to each
 * ball, and Draw paints the panel, mirrored on the right, followed by the balls. SpriteBatch comes
 * from Engine.Servicos at construction, so that service must be registered first, and Draw must
 * run between the batch's Begin and End.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;

namespace Zalvovo.TrafMinimal.Telas.Hud
{
	public class OldPainelLife
	{
		#region Constantes
		private const string IdCelulaPainelEsquerda = "13";
		private const string IdCelulaPainelDireita = "154";
		private const int DistanciaEntreBolasLife = 40;
		#endregion

		#region Atributos

		private readonly SpriteBatch spriteBatch;
		private readonly Celula celulaPainel;

		private readonly Vector2 posicaoPainelEsquerda = new Vector2(0, 36);
		private readonly Vector2 posicaoPainelDireita = new Vector2(340, 36);

		private readonly Vector2 posicaoPrimeiraBolaLifeEsquerda = new Vector2(105, 49);
		private readonly Vector2 posicaoPrimeiraBolaLifeDireita = new Vector2(375, 49);

		private readonly List<BolaLife> bolasLife;
		private readonly bool esquerda;

		#endregion

		#region Construtor
		public OldPainelLife(bool esquerda)
		{
			this.esquerda = esquerda;
			spriteBatch = Engine.Servicos.Get<SpriteBatch>();
			var depositos = Engine.Servicos.Get<ContainerDepositos>();
			DepositoSpriteSheets spriteSheets = depositos.SpriteSheets("Interface");

			if(esquerda)
			{
				celulaPainel = spriteSheets.ObterSpriteSheet("2").ObterCelula(IdCelulaPainelEsquerda);
			}
			else
			{
				celulaPainel = spriteSheets.ObterSpriteSheet("2").ObterCelula(IdCelulaPainelDireita);
			}

			bolasLife = new List<BolaLife>();

			for(int i = 0;i < 5;i++)
			{
				// Left balls go at X 105, 145, ..., 265; right balls start at 375 + 160 and step
				// back, giving 535, 495, ..., 375, so index 0 sits at the far left on the left
				// panel and the far right on the right one.
				var posicao = esquerda ? new Vector2(posicaoPrimeiraBolaLifeEsquerda.X + i*DistanciaEntreBolasLife, posicaoPrimeiraBolaLifeEsquerda.Y)
					: new Vector2(posicaoPrimeiraBolaLifeDireita.X + 160 - i*DistanciaEntreBolasLife, posicaoPrimeiraBolaLifeDireita.Y);
				// Each ball gets the pair 1+10i and 10+10i: 1/10, 11/20, up to 41/50.
				bolasLife.Add(new BolaLife(esquerda, 1 + 10 * i, 10 + 10*i, posicao));
			}
		}
		#endregion

		#region Métodos

		#region Standard
		public void Update(long frameAtual)
		{
			foreach(var bola in bolasLife)
			{
				bola.Update(frameAtual);
			}
		}
		#endregion

		#region Draw
		public void Draw()
		{
			var posicao = esquerda ? posicaoPainelEsquerda : posicaoPainelDireita;
			var    spriteEffects = esquerda ? SpriteEffects.None : SpriteEffects.FlipHorizontally;

			spriteBatch.Draw(celulaPainel.SpriteSheet.Textura, posicao, celulaPainel.Superficie, Color.White, 0,
							 Vector2.Zero, 1, spriteEffects, 0);

			foreach(var bola in bolasLife)
			{
				bola.Draw();
			}
		}
		#endregion

		#endregion
	}
}
