namespace Zalvovo.Engine.ManuseioAnimacao.Animacoes
{
	/// <summary>
	/// Como uma animação volta ao chegar ao fim: Circular recomeça em FrameInicio, Pendular vai e volta até FrameInicio.
	/// </summary>
	public class Loop
	{
		public TipoLoop Tipo { get; private set; }

		/// <summary>
		/// Circular restarts at this frame, and the bouncing mode turns back upward on it.
		/// </summary>
		public int FrameInicio { get; private set; }

		public Loop(TipoLoop tipo, int frameInicio)
		{
			Tipo = tipo;
			FrameInicio = frameInicio;
		}
	}
}
