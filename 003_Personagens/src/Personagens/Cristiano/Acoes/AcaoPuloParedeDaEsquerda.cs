/*
 * Wall jump off the left wall. It fires when the controllable character is airborne and its X
 * equals the stage's left wall X exactly. Because the comparison is exact equality on X, being
 * merely close to the wall is not enough.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
	public class AcaoPuloParedeDaEsquerda : AcaoPersonagem
	{
		public AcaoPuloParedeDaEsquerda (Personagem personagem)
			: base ("PuloParedeDaEsquerda", "PuloParedeDaEsquerda", "SegurarCimaDireita", personagem)
		{
		}

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			bool wasExecuted = this.personagem.EstaControlavel && !this.personagem.EstaNoChao && this.personagem.Posicao.X == this.telaLuta.Cenario.XParedeEsquerda;
			// During PararVoo the jump stays blocked for the first frames. With a configured value
			// of 5, frames 0–4 veto it and frame 5 onward allows it.
			if (this.personagem.ControladorEstados.EstadoAtual.Id == "PararVoo" && this.personagem.ControladorEstados.FrameAtual < Constantes.Cristiano.Int ("PuloParede.FrameDepoisDeVoar"))
				wasExecuted = false;

			return new ExecucaoAcao
			{
				FoiExecutada = wasExecuted,
				IdEstado = this.IdEstado
			};
		}
	}
}
