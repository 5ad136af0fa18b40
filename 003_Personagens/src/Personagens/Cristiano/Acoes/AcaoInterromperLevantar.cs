/*
 * Action that reports success whenever the character is controllable and grounded, returning the
 * flag together with this action's IdEstado.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
	public class AcaoInterromperLevantar : AcaoPersonagem
	{
		public AcaoInterromperLevantar (Personagem personagem)
			: base ("InterromperLevantar", "Abaixado", "SegurarBaixo", personagem)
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
