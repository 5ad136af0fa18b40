using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.Engine.ManuseioAnimacao.Paletas;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;

namespace Zalvovo.Engine.ManuseioAnimacao
{
	/// <summary>
	/// Sprite animado: as sprite sheets de onde vêm suas células, a animação que toca e a paleta que a colore.
	/// </summary>
	public class Sprite
	{
		public DepositoSpriteSheets DepositoSpriteSheets { get; private set; }

		public ControladorAnimacoes ControladorAnimacoes { get; private set; }

		public ControladorPaletas ControladorPaletas { get; private set; }

		/// <summary>
		/// The deposits can be shared between sprites. The controllers are created per sprite, so
		/// each keeps its own animation state and palette index.
		/// </summary>
		public Sprite(DepositoSpriteSheets depositoSpriteSheets, DepositoAnimacoes depositoAnimacoes, DepositoPaletas8Bits depositoPaletas8Bits)
		{
			DepositoSpriteSheets = depositoSpriteSheets;
			ControladorAnimacoes = new ControladorAnimacoes(depositoAnimacoes);
			ControladorPaletas = new ControladorPaletas(depositoPaletas8Bits);
		}

		public void Update()
		{
			// Only animations advance per update. Palettes change only through explicit controller
			// calls.
			ControladorAnimacoes.Update();
		}
	}
}
