/*
 * Airborne special: off the ground it fires outright when controllable with 200 Gana, or otherwise
 * as a cancel inside the current state's cancel window.
 */
namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes {
	using Jogabilidade;

    public class AcaoEspecial1NoAr : AcaoPersonagem {
        public AcaoEspecial1NoAr(Personagem personagem) : base("Especial1NoAr", "Especial1NoAr", "BaixoBaixoTraf", personagem) { }

		public override ExecucaoAcao ExecucaoAcaoNesteFrame() {
			var execucao = new ExecucaoAcao { IdEstado = IdEstado };
			if (!personagem.EstaNoChao) {
				if (personagem.EstaControlavel && personagem.Gana >= 200) execucao.FoiExecutada = true;
				else if (PodeCancelarNesteFrame()) {
					// && binds tighter than ||, so a free cancel needs 200 Gana and any other
					// needs 300, in which case the cancel is flagged as paid.
					if (EstadoPersonagem.CancelamentoGratis && personagem.Gana >= 200 || personagem.Gana >= 300) {
						execucao.FoiExecutada = true;
						execucao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
					}
				}
			}
			return execucao;
		}
	}
}
