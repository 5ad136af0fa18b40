/*
 * Action that prepares a forward jump when up-forward is held. It fires only for a controllable
 * character on the ground. Its horizontal input is mirrored when the adversary is on the left.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
	public class AcaoPrepararPuloFrente : AcaoPersonagem
	{
		public AcaoPrepararPuloFrente(Personagem personagem)
			: base("PrepararPuloFrente", "PreparandoPuloFrente", "SegurarCimaFrente", personagem)
		{
			
		}

		public override bool InverterDirecionalHorizontal => AdversarioEstaNaEsquerda();

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			var foiExecutada = this.personagem.EstaControlavel && this.personagem.EstaNoChao;

			return new ExecucaoAcao
			{
				FoiExecutada = foiExecutada,
				IdEstado = this.IdEstado
			};
		}
	}
}
