/*
 * Draws one animation keyframe's sprite at a character's location as a Renderizacao entry. The
 * constructor copies layer and Z from the Localizacao2D and fixes middle placement with set
 * parallax values. Renderizar then passes the keyframe's texture, surface, origin, mirroring,
 * rotation and alpha, along with the location's position and facing, to the renderer.
 */
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Microsoft.Xna.Framework;

namespace Zalvovo.TrafMinimal.New {
	public class RenderizacaoAnimacao : Renderizacao{



		public RenderizacaoAnimacao(Renderizador2D renderizador2D, QuadroChaveAnimacao quadroChave, Localizacao2D localizacao2D) {
			this.renderizador2D = renderizador2D;
			this.quadroChave = quadroChave;
			this.localizacao2D = localizacao2D;
			Camada = localizacao2D.Camada;
			Z = localizacao2D.Z;
			this.PosicaoNaCamada = PosicaoNaCamada.Meio;
			TranslacaoParallax = 1.0f;
			EscalaParallax = 0.5f;
		}

		/// <summary>
		/// Scale is fixed at 1 and rotation at 0; the keyframe's Alpha is truncated to int for the
		/// colour's alpha channel over white.
		/// </summary>
		public override void Renderizar(){ renderizador2D.DesenharSprite(quadroChave.Celula.SpriteSheet.Textura, quadroChave.Celula.Superficie, quadroChave.OrigemFinal, 1f, 0.0f, quadroChave.TipoEspelhamento, quadroChave.TipoRotacao, localizacao2D.Posicao, localizacao2D.ViradoParaDireita, new Color(255, 255, 255, (int)quadroChave.Alpha));	}
		
		readonly Renderizador2D renderizador2D;
		readonly QuadroChaveAnimacao quadroChave;
		readonly Localizacao2D localizacao2D;
	}
}
