/*
 * Wall jump off the right wall, allowed only while controllable, airborne and exactly at the
 * scenery's right-wall X.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
	public class AcaoPuloParedeDaDireita : AcaoPersonagem
	{
		public AcaoPuloParedeDaDireita(Personagem personagem): 
			base("PuloParedeDaDireita", "PuloParedeDaDireita", "SegurarCimaEsquerda", personagem)
		{
		}

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			bool executada = personagem.EstaControlavel && !personagem.EstaNoChao && personagem.Posicao.X == telaLuta.Cenario.XParedeDireita;
			// Refused early in "PararVoo": with a constant of 4, frames below 4 refuse the jump.
			if (personagem.ControladorEstados.EstadoAtual.Id == "PararVoo" &&
			    personagem.ControladorEstados.FrameAtual < Constantes.CristianoB.Int("PuloParede.FrameDepoisDeVoar"))
			{
				executada = false;
			}
			
			return new ExecucaoAcao { FoiExecutada = executada, IdEstado = IdEstado};
		}
	}
}
