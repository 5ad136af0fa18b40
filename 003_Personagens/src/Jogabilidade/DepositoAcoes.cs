/*
 * Stores actions by id. ObterAcao returns null for an unknown id rather than throwing.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;

using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Jogabilidade
{
	public class DepositoAcoes
	{
		private readonly Dictionary<string, Acao> acoesPorId;
		public ICollection<Acao> Acoes { get { return acoesPorId.Values; } }

		public DepositoAcoes(Dictionary<string, Acao> acoesPorId)
		{
			// A null dictionary becomes an empty deposit, so ObterAcao and Acoes still work.
			this.acoesPorId = acoesPorId ?? new Dictionary<string, Acao>();
		}

		public Acao ObterAcao(string idAcao)
		{
			Acao acao;
			acoesPorId.TryGetValue(idAcao, out acao);
			return acao;
		}
	}
}
