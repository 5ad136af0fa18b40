/*
 * Stop-walking-back action that always reports itself executed, so when it can fire depends only
 * on which states list it, such as EstadoAndandoTras.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
	public class AcaoPararAndarTras : AcaoPersonagem
	{
		public AcaoPararAndarTras(Personagem personagem) :
			base("PararAndarTras", "ParandoAndar", "SoltarTras", personagem) { }

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			return new ExecucaoAcao { FoiExecutada = true, IdEstado = IdEstado };
		}
	}
}
