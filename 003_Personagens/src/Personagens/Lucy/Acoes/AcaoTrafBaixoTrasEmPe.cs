/*
 * Decides whether the down-back ground attack starts this frame. It requires the character to be
 * on the ground. It then requires either control, or a current state that is not an attack, allows
 * cancelling now and cancels for free.
 */
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
	public class AcaoTrafBaixoTrasEmPe : Jogabilidade.AcaoPersonagem
	{
		public AcaoTrafBaixoTrasEmPe(Personagem personagem)
            : base("TrafBaixoTrasEmPe", "TrafBaixoTrasEmPe", "BaixoTrasTraf", personagem)
		{ }

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			var execucao = new ExecucaoAcao { IdEstado = IdEstado };
			if (personagem.EstaNoChao)
			{
				if (personagem.EstaControlavel ||
					(!EstadoPersonagem.DeAtaque && PodeCancelarNesteFrame() && EstadoPersonagem.CancelamentoGratis))
				{
					execucao.FoiExecutada = true;
				}
			}
			return execucao;
		}
	}
}
