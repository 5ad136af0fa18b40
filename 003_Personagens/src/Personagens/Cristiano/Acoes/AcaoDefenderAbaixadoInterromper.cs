/*
 * Crouching-guard interrupt action. It succeeds only when the character is controllable and on the
 * ground, and it flips how horizontal input is read when the opponent is on the left.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
	public class AcaoDefenderAbaixadoInterromper : AcaoPersonagem
	{
		public AcaoDefenderAbaixadoInterromper (Personagem personagem)
			: base ("DefenderAbaixadoInterromper", "DefenderAbaixadoFim", "SoltarTras", personagem)
		{
		}

		/// <summary>
		/// Mirroring follows the opponent's side, so a held direction is read relative to the
		/// opponent rather than to the screen.
		/// </summary>
		public override bool InverterDirecionalHorizontal
		{
			get
			{
				return this.AdversarioEstaNaEsquerda();
			}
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
