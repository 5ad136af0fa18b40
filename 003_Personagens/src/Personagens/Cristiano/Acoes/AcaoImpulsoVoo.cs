/*
 * Airborne action. It is flagged as executed only when the character is off the ground, is
 * controllable and has at least 50 Gana; otherwise the result carries only IdEstado.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
	public class AcaoImpulsoVoo : AcaoPersonagem
	{
		public AcaoImpulsoVoo (Personagem personagem)
			: base ("ImpulsoVoo", "ImpulsoVoo", "CimaTraf", personagem)
		{
		}

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			var execucaoAcao = new ExecucaoAcao { IdEstado = this.IdEstado };

			// The check is inclusive: 50 Gana passes and 49 fails, and nothing here subtracts
			// Gana.
			if (!this.personagem.EstaNoChao && this.personagem.EstaControlavel && this.personagem.Gana >= 50)
				execucaoAcao.FoiExecutada = true;

			return execucaoAcao;
		}
	}
}
