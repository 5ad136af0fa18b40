/*
 * Action bound to input "TrasTras" whose every call reports itself executed into DashTrasVoo, with
 * no check on ground, control or Gana.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
	public class AcaoDashTrasVoo : AcaoPersonagem
	{
		#region Construtores

		public AcaoDashTrasVoo(Personagem personagem) : base("DashTrasVoo", "DashTrasVoo", "TrasTras", personagem) { }

		#endregion

		#region Métodos

		#region Overrides

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			ExecucaoAcao e = new ExecucaoAcao
							 {
								 IdEstado = IdEstado,
								 FoiExecutada = true
							 };
			return e;
		}

		#endregion

		#endregion
	}
}
