/*
 * Carries one action's result for a frame: whether it fired, its state id and a cancel flag.
 */
namespace Zalvovo.TrafMinimal {

	public struct ExecucaoAcao {

		public bool FoiExecutada { get; set; }
		public string IdEstado { get; set; }
		public int? FrameParaTrocarEstadoAtual { get; set; }
		public bool OcorreuCancelamento { get; set; }
	}
}
