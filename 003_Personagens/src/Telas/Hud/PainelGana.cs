/*
 * Draws one fighter's Gana gauge in the fight HUD, on the left or right side, and reads the
 * character's Gana through TelaLuta each frame. The constructor loads cells and sprites from the
 * "Interface" deposits and mirrors each position for the right side. Update advances the border
 * and fire sprites, scrolls the two fluid strips and picks the full-gauge frame, then stores Gana
 * for the next frame's threshold checks. Draw needs a SpriteBatch that is already begun. It ends
 * that batch, writes a stencil rectangle whose width follows Gana, and draws the masked fill and
 * fluids only where the stencil test passes. It then opens a deferred alpha-blend batch for the
 * overlay and leaves it open for the caller to end.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.Engine.ManuseioAnimacao.Paletas;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;
using Zalvovo.Engine.Video;
using System;

namespace Zalvovo.TrafMinimal.Telas.Hud
{
	/// <summary>
	/// Each instance serves one side, chosen once by esquerda, and the two sides use different
	/// stencil reference values.
	/// </summary>
	public class PainelGana
	{
		private const string IdCelulaPainel = "102";
		private const int PosicaoXPainelEsquerda = 55;
		private const int PosicaoXPainelDireita = 418;
		private const int PosicaoYPainel = 346;

		private const string IdCelulaFundo = "146";
		private const int PosicaoXFundoEsquerda = 73;
		private const int PosicaoXFundoDireita = 567;
		private const int PosicaoYFundo = 353;

		private const int PosicaoXGanaCheiaEsquerda = 138;
		private const int PosicaoXGanaCheiaDireita = 502;
		private const int PosicaoYGanaCheia = 360;

		private const string IdCelulaFluidoGrande = "152";
		private const string IdCelulaFluidoPequeno = "153";

		private const string IdCelulaFundoMascarado = "155";

		/// <summary>
		/// The fluid positions change every Update, so unlike the cells and panel positions they
		/// are not readonly.
		/// </summary>
		private Celula celulaFluidoGrande;
		private Vector2 posicaoCelulaFluidoGrande;
		private Celula celulaFluidoPequeno;
		private Vector2 posicaoCelulaFluidoPequeno;

		private readonly SpriteBatch spriteBatch;
		private readonly Renderizador2D renderizador2D;
		private readonly GerenciadorVideoJogo gerenciadorVideoJogo;
		private readonly TelaLuta telaLuta;

		private readonly Celula celulaPainel;
		private readonly Celula celulaFundo;
		private readonly Celula celulaFundoMascarado;
		private readonly bool esquerda;
		private readonly Vector2 posicaoPainel;
		private readonly Vector2 posicaoFundo;
		/// <summary>
		/// Top-left of the Gana mask for the left side; for the right side the fluid logic treats
		/// this X as the mask's right edge, so the mask spans 439 to 567.
		/// </summary>
		private Vector2 posicaoMascara;
		/// <summary>
		/// Width and height of a full gauge, in pixels; Draw scales only the width, by Gana / 400.
		/// </summary>
		private Vector2 tamanhoMascara = new Vector2(128, 10);

		private DepthStencilState depthStencilStateMascara;
		private DepthStencilState depthStencilStateMascarado;

		private Sprite spriteBordaUm;
		private Vector2 posicaoSpriteBordaUm = new Vector2(85, 358);
		private Sprite spriteBordaDois;
		private Vector2 posicaoSpriteBordaDois = new Vector2(117, 358);
		private Sprite spriteBordaTres;
		private Vector2 posicaoSpriteBordaTres = new Vector2(153, 358);
		private Sprite spriteBordaQuatro;
		private Vector2 posicaoSpriteBordaQuatro = new Vector2(184, 358);

		private Sprite spriteFogoUm;
		private Vector2 posicaoSpriteFogoUm = new Vector2(136, 359);
		private Sprite spriteFogoDois;
		private Vector2 posicaoSpriteFogoDois = new Vector2(201, 359);

		private readonly Sprite spriteGanaCheia;
		private readonly Vector2 posicaoGanaCheia;

		/// <summary>
		/// Gana as of the previous Update, starting at 0, so a character that already has 200 or
		/// more Gana starts the fire animation on the first Update.
		/// </summary>
		private int quantidadeGanaAnterior;

		/// <summary>
		/// Resolved on every access, so the panel always follows whichever character TelaLuta
		/// currently holds for its side.
		/// </summary>
		private Personagem Personagem => esquerda ? telaLuta.PersonagemUm : telaLuta.PersonagemDois;

		public PainelGana(bool esquerda)
		{
			this.esquerda = esquerda;
			spriteBatch = Servicos.Get<SpriteBatch>();
			renderizador2D = Servicos.Get<Renderizador2D>();
			gerenciadorVideoJogo = Servicos.Get<GerenciadorVideoJogo>();
			telaLuta = Servicos.Get<TelaLuta>();

			ContainerDepositos containerDepositos = Servicos.Get<ContainerDepositos>();
			DepositoSpriteSheets depositoSpriteSheetsInterface = containerDepositos.SpriteSheets("Interface");
			DepositoAnimacoes depositoAnimacoesInterface = containerDepositos.Animacoes("Interface");

			celulaPainel = depositoSpriteSheetsInterface.ObterSpriteSheet("2").ObterCelula(IdCelulaPainel);
			celulaFundo = depositoSpriteSheetsInterface.ObterSpriteSheet("2").ObterCelula(IdCelulaFundo);
			celulaFundoMascarado = depositoSpriteSheetsInterface.ObterSpriteSheet("2").ObterCelula(IdCelulaFundoMascarado);

			posicaoPainel = new Vector2(esquerda ? PosicaoXPainelEsquerda : PosicaoXPainelDireita, PosicaoYPainel);
			posicaoFundo = new Vector2(esquerda ? PosicaoXFundoEsquerda : PosicaoXFundoDireita, PosicaoYFundo);
			// Example: the left panel at (55, 346) gives a mask at (73, 355), and the right panel
			// at (418, 346) gives (567, 355).
			posicaoMascara = esquerda ? new Vector2(posicaoPainel.X + 18, posicaoPainel.Y + 9) : new Vector2(posicaoPainel.X + 149, posicaoPainel.Y + 9);

			// These calls must come after posicaoMascara is set, because MontarFluidos places the
			// strips relative to it.
			MontarDephStencilsMascara();
			MontarBordas(depositoSpriteSheetsInterface, depositoAnimacoesInterface);
			MontarFluidos(depositoSpriteSheetsInterface);
			MontarFogos(depositoSpriteSheetsInterface, depositoAnimacoesInterface);

			spriteGanaCheia = new Sprite(depositoSpriteSheetsInterface, depositoAnimacoesInterface, new DepositoPaletas8Bits(string.Empty, string.Empty));
			// Only the frame of this animation matters; Update jumps to frame 1 to 5 from the Gana
			// level.
			spriteGanaCheia.ControladorAnimacoes.TrocarAnimacao("GanaCheia", true);
			posicaoGanaCheia = new Vector2(esquerda ? PosicaoXGanaCheiaEsquerda : PosicaoXGanaCheiaDireita, PosicaoYGanaCheia);
		}

		/// <summary>
		/// The mask state writes the reference value (1 left, 2 right) wherever the rectangle
		/// lands. The masked state passes only where that reference is less than or equal to the
		/// stored stencil value, so pixels the mask did not write fail when the buffer holds zero
		/// there.
		/// </summary>
		private void MontarDephStencilsMascara()
		{
			// Mascara, tem que passar no DepthBuffer
			depthStencilStateMascara = new DepthStencilState
			{
				StencilEnable = true,
				StencilFunction = CompareFunction.Always,
				StencilPass = StencilOperation.Replace,
				ReferenceStencil = esquerda ? 1 : 2,
				DepthBufferEnable = true
			};

			// Mascarado, tem que passar no DepthBuffer de acordo com a mascara
			depthStencilStateMascarado = new DepthStencilState
			{
				StencilEnable = true,
				StencilFunction = CompareFunction.LessEqual,
				StencilPass = StencilOperation.Keep,
				ReferenceStencil = esquerda ? 1 : 2,
				DepthBufferEnable = true
			};
		}

		/// <summary>
		/// On the left, the large strip starts with its right edge on the mask's right edge (73 +
		/// 128 = 201) and extends leftward. On the right, it starts with its left edge at 567 - 128
		/// = 439.
		/// </summary>
		private void MontarFluidos(DepositoSpriteSheets depositoSpriteSheetsInterface)
		{
			celulaFluidoGrande = depositoSpriteSheetsInterface.ObterSpriteSheet("2").ObterCelula(IdCelulaFluidoGrande);
			celulaFluidoPequeno = depositoSpriteSheetsInterface.ObterSpriteSheet("2").ObterCelula(IdCelulaFluidoPequeno);

			posicaoCelulaFluidoGrande = esquerda ?
				new Vector2(posicaoMascara.X - celulaFluidoGrande.Superficie.Width + tamanhoMascara.X, posicaoMascara.Y) :
				new Vector2(posicaoMascara.X - tamanhoMascara.X, posicaoMascara.Y);
			posicaoCelulaFluidoPequeno = new Vector2(posicaoMascara.X - celulaFluidoPequeno.Superficie.Width + tamanhoMascara.X, posicaoMascara.Y);
		}

		/// <summary>
		/// Creates four blinking border sprites, one per 100 Gana. For the right side it mirrors
		/// them in reverse order. Example: left X values 85, 117, 153 and 184 become 555, 523, 487
		/// and 456, so the first border sits rightmost. The temporaries are needed because each new
		/// X reads another field's original value, which would otherwise already be overwritten.
		/// </summary>
		private void MontarBordas(DepositoSpriteSheets depositoSpriteSheetsInterface, DepositoAnimacoes depositoAnimacoesInterface)
		{
			spriteBordaUm = new Sprite(depositoSpriteSheetsInterface, depositoAnimacoesInterface, new DepositoPaletas8Bits(string.Empty, string.Empty));
			spriteBordaUm.ControladorAnimacoes.TrocarAnimacao("Cancel01Pisca", false);

			spriteBordaDois = new Sprite(depositoSpriteSheetsInterface, depositoAnimacoesInterface, new DepositoPaletas8Bits(string.Empty, string.Empty));
			spriteBordaDois.ControladorAnimacoes.TrocarAnimacao("Cancel04Pisca", false);

			spriteBordaTres = new Sprite(depositoSpriteSheetsInterface, depositoAnimacoesInterface, new DepositoPaletas8Bits(string.Empty, string.Empty));
			spriteBordaTres.ControladorAnimacoes.TrocarAnimacao("Cancel03Pisca", false);

			spriteBordaQuatro = new Sprite(depositoSpriteSheetsInterface, depositoAnimacoesInterface, new DepositoPaletas8Bits(string.Empty, string.Empty));
			spriteBordaQuatro.ControladorAnimacoes.TrocarAnimacao("Cancel02Pisca", false);

			if (!esquerda)
			{
				float spriteBordaUmX = posicaoSpriteBordaQuatro.X + 371;
				float spriteBordaDoisX = posicaoSpriteBordaTres.X + 370;
				float spriteBordaTresX = posicaoSpriteBordaDois.X + 370;
				float spriteBordaQuatroX = posicaoSpriteBordaUm.X + 371;
				posicaoSpriteBordaUm.X = spriteBordaUmX;
				posicaoSpriteBordaDois.X = spriteBordaDoisX;
				posicaoSpriteBordaTres.X = spriteBordaTresX;
				posicaoSpriteBordaQuatro.X = spriteBordaQuatroX;
			}
		}

		/// <summary>
		/// No animation is chosen here; AtualizarFogos assigns one when Gana crosses 200 or 400.
		/// The right-side X values are fixed, not offsets.
		/// </summary>
		private void MontarFogos(DepositoSpriteSheets depositoSpriteSheetsInterface, DepositoAnimacoes depositoAnimacoesInterface)
		{
			spriteFogoUm = new Sprite(depositoSpriteSheetsInterface, depositoAnimacoesInterface, new DepositoPaletas8Bits(string.Empty, string.Empty));
			spriteFogoDois = new Sprite(depositoSpriteSheetsInterface, depositoAnimacoesInterface, new DepositoPaletas8Bits(string.Empty, string.Empty));

			if (!esquerda)
			{
				posicaoSpriteFogoUm = new Vector2(504, posicaoSpriteFogoUm.Y);
				posicaoSpriteFogoDois = new Vector2(439, posicaoSpriteFogoDois.Y);
			}
		}

		/// <summary>
		/// Sprites advance before the transition checks, and quantidadeGanaAnterior is written
		/// last. Storing it earlier would make the previous and current Gana equal, so no threshold
		/// crossing would ever be seen.
		/// </summary>
		public void Update()
		{
			spriteBordaUm.Update();
			spriteBordaDois.Update();
			spriteBordaTres.Update();
			spriteBordaQuatro.Update();

			spriteFogoUm.Update();
			spriteFogoDois.Update();

			AtualizarFogos();
			AtualizarFluidos();

			// One frame for each 100 Gana. Example: 250 gives frame 3, anything under 100 gives
			// frame 1, and 400 or more gives frame 5.
			if (Personagem.Gana >= 400)
			{
				spriteGanaCheia.ControladorAnimacoes.DeslocarParaOFrame(5);
			}
			else if (Personagem.Gana >= 300)
			{
				spriteGanaCheia.ControladorAnimacoes.DeslocarParaOFrame(4);
			}
			else if (Personagem.Gana >= 200)
			{
				spriteGanaCheia.ControladorAnimacoes.DeslocarParaOFrame(3);
			}
			else if (Personagem.Gana >= 100)
			{
				spriteGanaCheia.ControladorAnimacoes.DeslocarParaOFrame(2);
			}
			else
			{
				spriteGanaCheia.ControladorAnimacoes.DeslocarParaOFrame(1);
			}

			quantidadeGanaAnterior = Personagem.Gana;
		}

		/// <summary>
		/// Rising across 200 (fire one) or 400 (fire two) restarts the appear-and-loop animation.
		/// Falling across the threshold plays FogoPower if Gana dropped by 200 or more in a single
		/// frame (420 to 150), or FogoApaga otherwise (210 to 190).
		/// </summary>
		private void AtualizarFogos()
		{
			if (quantidadeGanaAnterior < 200 && Personagem.Gana >= 200)
			{
				spriteFogoUm.ControladorAnimacoes.TrocarAnimacao("FogoSurgeMaisCicloNormal", false);
				spriteFogoUm.ControladorAnimacoes.ReiniciarAnimacao(false);
			}
			else if (quantidadeGanaAnterior >= 200 && Personagem.Gana < 200)
			{
				// Perdeu mais de 200
				if ((quantidadeGanaAnterior - Personagem.Gana) >= 200)
				{
					spriteFogoUm.ControladorAnimacoes.TrocarAnimacao("FogoPower", false);
				}
				else
				{
					spriteFogoUm.ControladorAnimacoes.TrocarAnimacao("FogoApaga", false);
				}
			}

			if (quantidadeGanaAnterior < 400 && Personagem.Gana >= 400)
			{
				spriteFogoDois.ControladorAnimacoes.TrocarAnimacao("FogoSurgeMaisCicloNormal", false);
				spriteFogoDois.ControladorAnimacoes.ReiniciarAnimacao(false);
			}
			else if (quantidadeGanaAnterior >= 400 && Personagem.Gana < 400)
			{
				// Perdeu mais de 200
				if ((quantidadeGanaAnterior - Personagem.Gana) >= 200)
				{
					spriteFogoDois.ControladorAnimacoes.TrocarAnimacao("FogoPower", false);
				}
				else
				{
					spriteFogoDois.ControladorAnimacoes.TrocarAnimacao("FogoApaga", false);
				}
			}
		}

		/// <summary>
		/// On the left, the large strip moves 2 px and the small one 1 px per frame, to the right.
		/// When a strip's left edge passes the mask's right edge, it steps back by one cell width.
		/// The right side mirrors this, moving left and wrapping when the strip's right edge passes
		/// the mask's left edge.
		/// </summary>
		private void AtualizarFluidos()
		{
			if (esquerda)
			{
				posicaoCelulaFluidoGrande.X += 2;
				if (posicaoCelulaFluidoGrande.X > posicaoMascara.X + tamanhoMascara.X)
				{
					posicaoCelulaFluidoGrande.X -= celulaFluidoGrande.Superficie.Width;
				}

				posicaoCelulaFluidoPequeno.X += 1;
				if (posicaoCelulaFluidoPequeno.X > posicaoMascara.X + tamanhoMascara.X)
				{
					posicaoCelulaFluidoPequeno.X -= celulaFluidoPequeno.Superficie.Width;
				}
			}
			else
			{
				posicaoCelulaFluidoGrande.X -= 2;
				if ((posicaoCelulaFluidoGrande.X + celulaFluidoGrande.Superficie.Width) < (posicaoMascara.X - tamanhoMascara.X))
				{
					posicaoCelulaFluidoGrande.X += celulaFluidoGrande.Superficie.Width;
				}

				posicaoCelulaFluidoPequeno.X -= 1;
				if ((posicaoCelulaFluidoPequeno.X + celulaFluidoPequeno.Superficie.Width) < (posicaoMascara.X - tamanhoMascara.X))
				{
					posicaoCelulaFluidoPequeno.X += celulaFluidoPequeno.Superficie.Width;
				}
			}
		}

		public void Draw()
		{
			// Example: Gana 200 gives 0.5, so the mask is 64 of 128 px wide. The int cast
			// truncates, so Gana 1 (0.32 px) gives an empty mask.
			float barraFrame = Personagem.Gana / 400f;
			float tamanhoBarra = tamanhoMascara.X * barraFrame;
			Rectangle posicaoMascaraAtualizado = new Rectangle((int)posicaoMascara.X, (int)posicaoMascara.Y, (int)tamanhoBarra, (int)tamanhoMascara.Y);
			if (!esquerda)
			{
				posicaoMascaraAtualizado = UtilRetangulo.TransformarRetangulo(posicaoMascaraAtualizado, Vector2.Zero, SpriteEffects.None, TipoRotacao.Nula, false);
			}
			Matrix matrizProjecao = gerenciadorVideoJogo.MatrizProjecao;
			SpriteEffects flippedFX = esquerda ? SpriteEffects.None : SpriteEffects.FlipHorizontally;
			// The background goes into the caller's open batch. End then flushes it, because the
			// stencil state can only change with a new Begin.
			renderizador2D.DesenharSprite(celulaFundo.SpriteSheet.Textura, celulaFundo.Superficie, Vector2.Zero, 1.0f, 0.0f, SpriteEffects.None, TipoRotacao.Nula, posicaoFundo, esquerda, Color.White);
			spriteBatch.End();

			// Mascara
			spriteBatch.Begin(SpriteSortMode.Immediate, null, gerenciadorVideoJogo.SamplerState, depthStencilStateMascara, null, null, matrizProjecao);
			renderizador2D.DesenharRetangulo(posicaoMascaraAtualizado, Color.Black);
			spriteBatch.End();

			// Mascarado
			spriteBatch.Begin(SpriteSortMode.Immediate, null, gerenciadorVideoJogo.SamplerState, depthStencilStateMascarado, null, null, matrizProjecao);
			// The masked background and both fluids appear only inside the Gana-width rectangle
			// that was just written.
			renderizador2D.DesenharSprite(celulaFundoMascarado.SpriteSheet.Textura, celulaFundoMascarado.Superficie, Vector2.Zero, 1.0f, 0.0f, SpriteEffects.None,
										  TipoRotacao.Nula, posicaoFundo, esquerda, Color.White);

			DesenharFluidos();
			spriteBatch.End();

			// This batch is not ended here; the caller must call End after Draw returns.
			spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, gerenciadorVideoJogo.SamplerState, null, null, null, matrizProjecao);
			DesenharSprite(spriteGanaCheia, posicaoGanaCheia, 1);

			// The panel frame is drawn straight to spriteBatch and is flipped horizontally for the
			// right side.
			spriteBatch.Draw(celulaPainel.SpriteSheet.Textura, posicaoPainel, celulaPainel.Superficie, Color.White, 0f, Vector2.Zero, 1f, flippedFX, 0f);

			DesenharBordas();
			DesenharFogos();
		}

		/// <summary>
		/// A fire is drawn while its threshold still holds or while its current animation is still
		/// running, so FogoApaga or FogoPower plays to the end after Gana falls.
		/// </summary>
		private void DesenharFogos()
		{
			if (Personagem.Gana >= 200 || !spriteFogoUm.ControladorAnimacoes.AnimacaoEncerrada)
			{
				DesenharSprite(spriteFogoUm, posicaoSpriteFogoUm);
			}
			if (Personagem.Gana >= 400 || !spriteFogoDois.ControladorAnimacoes.AnimacaoEncerrada)
			{
				DesenharSprite(spriteFogoDois, posicaoSpriteFogoDois);
			}
		}

		/// <summary>
		/// The borders add up: Gana 300 shows the first three.
		/// </summary>
		private void DesenharBordas()
		{
			if (Personagem.Gana >= 100)
			{
				DesenharSprite(spriteBordaUm, posicaoSpriteBordaUm);
			}
			if (Personagem.Gana >= 200)
			{
				DesenharSprite(spriteBordaDois, posicaoSpriteBordaDois);
			}
			if (Personagem.Gana >= 300)
			{
				DesenharSprite(spriteBordaTres, posicaoSpriteBordaTres);
			}
			if (Personagem.Gana >= 400)
			{
				DesenharSprite(spriteBordaQuatro, posicaoSpriteBordaQuatro);
			}
		}

		/// <summary>
		/// Each strip is one cell wide and scrolls, so once it has moved past the mask's start edge
		/// a second copy, one cell width behind it, fills the gap. On the left the copy goes to the
		/// strip's left. On the right it goes to the strip's right, once the strip's right edge is
		/// left of X 567.
		/// </summary>
		private void DesenharFluidos()
		{
			SpriteEffects flippedFX = esquerda ? SpriteEffects.None : SpriteEffects.FlipHorizontally;

			// Fluidos grande e pequeno
			spriteBatch.Draw(celulaFluidoGrande.SpriteSheet.Textura, posicaoCelulaFluidoGrande, celulaFluidoGrande.Superficie, Color.White, 0f, Vector2.Zero, 1f, flippedFX, 0f);
			spriteBatch.Draw(celulaFluidoPequeno.SpriteSheet.Textura, posicaoCelulaFluidoPequeno, celulaFluidoPequeno.Superficie, Color.White, 0f, Vector2.Zero, 1f, flippedFX, 0f);

			// Desenhando mais uma textura para completar o fluido grande e o fluido pequeno
			if (esquerda)
			{
				if (posicaoCelulaFluidoGrande.X > posicaoMascara.X)
				{
					spriteBatch.Draw(celulaFluidoGrande.SpriteSheet.Textura, new Vector2(posicaoCelulaFluidoGrande.X - celulaFluidoGrande.Superficie.Width, posicaoCelulaFluidoGrande.Y),
									 celulaFluidoGrande.Superficie, Color.White);
				}
				if (posicaoCelulaFluidoPequeno.X > posicaoMascara.X)
				{
					spriteBatch.Draw(celulaFluidoPequeno.SpriteSheet.Textura, new Vector2(posicaoCelulaFluidoPequeno.X - celulaFluidoPequeno.Superficie.Width, posicaoCelulaFluidoPequeno.Y),
									 celulaFluidoPequeno.Superficie, Color.White);
				}
			}
			else
			{
				if ((posicaoCelulaFluidoGrande.X + celulaFluidoGrande.Superficie.Width) < posicaoMascara.X)
				{
					spriteBatch.Draw(celulaFluidoGrande.SpriteSheet.Textura, new Vector2(posicaoCelulaFluidoGrande.X + celulaFluidoGrande.Superficie.Width, posicaoCelulaFluidoGrande.Y),
									 celulaFluidoGrande.Superficie, Color.White, 0f, Vector2.Zero, 1f, flippedFX, 0f);
				}
				if ((posicaoCelulaFluidoPequeno.X + celulaFluidoPequeno.Superficie.Width) < posicaoMascara.X)
				{
					spriteBatch.Draw(celulaFluidoPequeno.SpriteSheet.Textura, new Vector2(posicaoCelulaFluidoPequeno.X + celulaFluidoPequeno.Superficie.Width, posicaoCelulaFluidoPequeno.Y),
									 celulaFluidoPequeno.Superficie, Color.White, 0f, Vector2.Zero, 1f, flippedFX, 0f);
				}
			}
		}

		/// <summary>
		/// Draws the non-empty keyframe of each middle-plane layer at the current frame of the
		/// current animation. An alpha of 255 draws plain white, and any other value draws white
		/// with that alpha.
		/// </summary>
		private void DesenharSprite(Sprite sprite, Vector2 posicao, int alpha = 255)
		{
			foreach (CamadaAnimacao camadaAnimacao in sprite.ControladorAnimacoes.AnimacaoAtual.PlanoMeio.Camadas)
			{
				QuadroChaveAnimacao quadroChave = camadaAnimacao.QuadroChavePorFrame(sprite.ControladorAnimacoes.FrameAtual);
				if (quadroChave != null && !quadroChave.EstaVazio)
				{
					renderizador2D.DesenharSprite(quadroChave.Celula.SpriteSheet.Textura, quadroChave.Celula.Superficie, quadroChave.OrigemFinal, 1.0f, 0.0f, SpriteEffects.None, TipoRotacao.Nula, posicao, esquerda, alpha == 255 ? Color.White : new Color(255, 255, 255, alpha));
				}
			}
		}

	}
}
