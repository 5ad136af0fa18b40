namespace Zalvovo.Engine.ManuseioAnimacao.Animacoes
{
	/// <summary>
	/// Plano (de trás, do meio ou da frente) feito de camadas de células.
	/// </summary>
	public class PlanoAnimacao : Plano
	{
		protected override Camada InstanciarCamada()
		{
			// Factory hook, so layers this plane creates are CamadaAnimacao, which is what
			// EscreverTagPlano casts to.
			return new CamadaAnimacao();
		}
	}
}
