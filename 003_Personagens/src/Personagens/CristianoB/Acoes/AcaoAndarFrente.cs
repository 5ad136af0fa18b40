/*
 * Action that moves the character into the walking-forward state while the forward button is held.
 * It fires only when the character is controllable and standing on the ground.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
	public class AcaoAndarFrente : AcaoPersonagem
	{
		public AcaoAndarFrente(Personagem personagem)
			: base("AndarFrente", "AndandoFrente", "SegurarFrente", personagem)
		{
			
		}

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			// Estar no controle de um personagem não-ocupado e no chão?
			var foiExecutada = this.personagem.EstaControlavel && this.personagem.EstaNoChao;

			return new ExecucaoAcao
			{
				FoiExecutada = foiExecutada,
				IdEstado = this.IdEstado
			};
		}
	}
}
