using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
	public class AcaoTrafFrenteEmPe : AcaoPersonagem
	{
		public AcaoTrafFrenteEmPe(Personagem personagem)
			: base("TrafFrenteEmPe", "TrafFrenteEmPe", "FrenteTraf", personagem)
		{
			
		}

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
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
				if (this.PodeCancelarNesteFrame())
				{
					// Se o golpe é de ataque, verificar se já acertou alguém.
					if (!this.EstadoPersonagem.DeAtaque || this.PegouAlgumHit)
					{
						// Verificar se o cancelamento é grátis, ou se precisa de barra de gana.
						if (this.EstadoPersonagem.CancelamentoGratis || this.personagem.Gana >= 100)
						{
							execucaoAcao.FoiExecutada = true;
							// Flagged only for gana-paid cancels; free cancels leave
							// OcorreuCancelamento false.
							execucaoAcao.OcorreuCancelamento = this.EstadoPersonagem.CancelamentoGratis == false;

							return execucaoAcao;
						}
					}
				}
			}

			return execucaoAcao;
		}
	}
}
