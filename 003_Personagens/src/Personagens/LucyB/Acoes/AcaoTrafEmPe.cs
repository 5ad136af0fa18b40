/*
 * LucyB's standing Traf on the TrafSemDirecionais command: only on the ground, it fires when
 * controllable, or otherwise as a cancel within the state's window.
 */
namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes {
	using Jogabilidade;

	public class AcaoTrafEmPe : AcaoPersonagem {
		public AcaoTrafEmPe(Personagem personagem) : base("TrafEmPe", "TrafEmPe", "TrafSemDirecionais", personagem) { }

		public override ExecucaoAcao ExecucaoAcaoNesteFrame() {
			var execucao = new ExecucaoAcao { IdEstado = IdEstado };
			if (this.personagem.EstaNoChao) {
				if (base.personagem.EstaControlavel) execucao.FoiExecutada = true;
				else if (this.PodeCancelarNesteFrame()) {
					// An attack state needs a landed hit first; a cancel that isn't free needs 100
					// Gana and is flagged.
					if (!EstadoPersonagem.DeAtaque || base.PegouAlgumHit) {
						if (EstadoPersonagem.CancelamentoGratis || this.personagem.Gana >= 100) {
							execucao.FoiExecutada = true;
							execucao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
						}
					}
				}
			}
			return execucao;
		}
	}
}
