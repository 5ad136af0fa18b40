/*
 * Layer of sprite-sheet cells with parallax factors, which start at translation 1.0 and scale 0.5;
 * its keyframes are QuadroChaveAnimacao.
 */
namespace Zalvovo.Engine.ManuseioAnimacao.Animacoes
{
	/// <summary>
	/// Camada de células de sprite sheet, com seu parallax.
	/// </summary>
	public class CamadaAnimacao : Camada
	{
		public float TranslacaoParallax { get; set; }

		public float EscalaParallax { get; set; }

		public CamadaAnimacao()
		{
			TranslacaoParallax = 1.0f;
			EscalaParallax = 0.5f;
		}

		/// <summary>
		/// This hides the base method rather than overriding it, so a call through a Camada
		/// reference gets the untyped result.
		/// </summary>
		public new QuadroChaveAnimacao QuadroChavePorFrame(int frame)
		{
			return (QuadroChaveAnimacao)base.QuadroChavePorFrame(frame);
		}

		protected override QuadroChave InstanciarQuadroChave()
		{
			return new QuadroChaveAnimacao();
		}
	}
}
