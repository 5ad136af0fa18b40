/*
 * Standing attack on input "TrasTraf" that fires freely when controllable on the ground, or as a
 * cancel out of another state.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
	public class AcaoTrafTrasEmPe : AcaoPersonagem
	{
		#region Construtores

		public AcaoTrafTrasEmPe(Personagem personagem) : base("TrafTrasEmPe", "TrafTrasEmPe", "TrasTraf", personagem) { }

		#endregion

		#region Métodos

		#region Overrides

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			ExecucaoAcao execucaoAcao = new ExecucaoAcao
			{
				IdEstado = IdEstado
			};

			if (personagem.EstaNoChao)
			{
				if (personagem.EstaControlavel)
				{
					execucaoAcao.FoiExecutada = true;
				}
				else if(PodeCancelarNesteFrame())
				{
					// A cancel out of an attack state needs PegouAlgumHit; the cost is then waived
					// when the current state grants CancelamentoGratis, else Gana 100 is required
					// and OcorreuCancelamento is set.
					if (!EstadoPersonagem.DeAtaque || PegouAlgumHit)
					{
						if ((EstadoPersonagem.CancelamentoGratis || personagem.Gana >= 100))
						{
							execucaoAcao.FoiExecutada = true;
							execucaoAcao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
						}
					}
				}
			}

			return execucaoAcao;
		}

		#endregion

		#endregion
	}
}
