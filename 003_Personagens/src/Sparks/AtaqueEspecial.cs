/*
 * Fully opaque hit spark "Ataque3" centred on a collision rectangle and facing the attacker's way.
 */
using Microsoft.Xna.Framework;

namespace Zalvovo.TrafMinimal.Sparks
{
	public class AtaqueEspecial : Spark
	{
		#region Propriedades
		public override byte Alpha
		{
			get { return 255; }
		}
		#endregion

		#region Construtores
		public AtaqueEspecial(Rectangle areaColisao, bool atacanteViradoParaDireita) : base("Ataque3")
		{
			// Right - Width/2 uses integer division: X 100, Width 31 gives 131 - 15 = 116.
			Posicao = new Vector2(areaColisao.Right - areaColisao.Width / 2, areaColisao.Bottom - areaColisao.Height / 2);
			ViradoParaDireita = atacanteViradoParaDireita;
		}
		#endregion
	}
}
