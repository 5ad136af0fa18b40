/*
 * Action that starts the forward dash on a double-forward input. It fires while the character is
 * on the ground, either freely when controllable or as a cancel that needs an open cancel window
 * and at least 100 gana.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
	public class AcaoPrepararDashFrente : AcaoPersonagem
	{
		public AcaoPrepararDashFrente(Personagem personagem)
			: base("PrepararDashFrente", "PreparandoDashFrente", "FrenteFrente", personagem)
		{
			
		}

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			// IdEstado is set before any check, so a result that was not executed still carries
			// the state id, with FoiExecutada left false.
			var execucaoAcao = new ExecucaoAcao
			{
				IdEstado = this.IdEstado
			};

			if (this.personagem.EstaNoChao)
			{
				if (this.personagem.EstaControlavel)
				{
					execucaoAcao.FoiExecutada = true;

					return execucaoAcao;
				}

				// Se o personagem não está controlável, verificar cancelamento.
				if (this.PodeCancelarNesteFrame() && this.personagem.Gana >= 100)
				{
					execucaoAcao.FoiExecutada = true;
					execucaoAcao.OcorreuCancelamento = true;

					return execucaoAcao;
				}
			}

			return execucaoAcao;
		}
	}
}
