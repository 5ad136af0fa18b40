/*
 * Action that ends the air block when back is released, moving to the end-of-block state. It needs
 * only a controllable, airborne character, and the adversary's state is not checked. Like the
 * start action, its horizontal direction is mirrored when the adversary is on the left.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
	public class AcaoDefenderNoArInterromper : AcaoPersonagem
	{
		public AcaoDefenderNoArInterromper(Personagem personagem)
			: base("DefenderNoArInterromper", "DefenderNoArFim", "SoltarTras", personagem)
		{
			
		}

		public override bool InverterDirecionalHorizontal => AdversarioEstaNaEsquerda();

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			var foiExecutada = this.personagem.EstaControlavel && !this.personagem.EstaNoChao;

			return new ExecucaoAcao
			{
				FoiExecutada = foiExecutada,
				IdEstado = this.IdEstado
			};
		}
	}
}
