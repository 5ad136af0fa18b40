namespace Zalvovo.Engine.ManuseioAnimacao.Animacoes
{
	/// <summary>
	/// Plano feito de camadas de caixas de colisão.
	/// </summary>
	public class PlanoCaixaColisao : Plano
	{
		protected override Camada InstanciarCamada()
		{
			// Factory hook, so layers this plane creates are CamadaCaixaColisao.
			return new CamadaCaixaColisao();
		}
	}
}
