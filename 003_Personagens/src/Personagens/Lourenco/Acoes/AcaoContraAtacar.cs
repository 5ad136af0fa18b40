/*
 * Counter-attack action on the FrenteTrafSimultaneo command; it fires only on the ground, on
 * animation frame 1 and with at least 100 Gana, which it doesn't spend here.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes {
	using Jogabilidade;

	public class AcaoContraAtacar : AcaoPersonagem {
		public AcaoContraAtacar(Personagem personagem) : base("ContraAtacar", "ContraAtacar", "FrenteTrafSimultaneo", personagem) { }

		public override ExecucaoAcao ExecucaoAcaoNesteFrame() {
			var execucao = new ExecucaoAcao { IdEstado = IdEstado };
			if (this.personagem.EstaNoChao && base.personagem.Sprite.ControladorAnimacoes.FrameAtual == 1 && base.personagem.Gana >= 100) execucao.FoiExecutada = true;
			return execucao;
		}
	}
}
