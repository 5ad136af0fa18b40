/*
 * Straight-jump preparation action. It succeeds only while the character is controllable and
 * standing on the ground.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
	public class AcaoPrepararPuloReto : AcaoPersonagem
	{
		public AcaoPrepararPuloReto (Personagem personagem)
			: base ("PrepararPuloReto", "PreparandoPuloReto", "SegurarCima", personagem)
		{
		}

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			return new ExecucaoAcao
			{
				FoiExecutada = this.personagem.EstaControlavel && this.personagem.EstaNoChao,
				IdEstado = this.IdEstado
			};
		}
	}
}
