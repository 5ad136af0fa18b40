/*
 * Grounded special on input "FrenteTrasFrenteTraf", gated by control, cancel window and Gana.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
	public class AcaoEspecial2EmPe : AcaoPersonagem
	{
		#region Construtores

		public AcaoEspecial2EmPe(Personagem personagem) : base("Especial2EmPe", "Especial2EmPe", "FrenteTrasFrenteTraf", personagem) { }

		#endregion

		#region Métodos

		#region Overrides
		/// <summary>
		/// Free use needs control and Gana 200; otherwise, inside a cancel window, 200 suffices if
		/// the current state allows free cancels and 300 is needed if not. With Gana 250 and no
		/// free cancel nothing fires; OcorreuCancelamento is set only on the paid path, and nothing
		/// here subtracts Gana.
		/// </summary>
		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			ExecucaoAcao execucaoAcao = new ExecucaoAcao
										{
											IdEstado = IdEstado
										};

			if(personagem.EstaNoChao)
			{
				if(personagem.EstaControlavel && personagem.Gana >= 200)
				{
					execucaoAcao.FoiExecutada = true;
				}
				else if(PodeCancelarNesteFrame())
				{
					if((EstadoPersonagem.CancelamentoGratis && personagem.Gana >= 200) || personagem.Gana >= 300)
					{
						execucaoAcao.FoiExecutada = true;
						execucaoAcao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
					}
				}
			}

			return execucaoAcao;
		}		

		#endregion

		#endregion
	}
}
