/*
 * Keeps states in a dictionary keyed by id. A null dictionary passed to the constructor becomes an
 * empty one. ObterEstado returns null for an id that is not present instead of throwing.
 */
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Jogabilidade
{
    public class DepositoEstados
    {
        private readonly Dictionary<string, Estado> estadosPorId;

        public ICollection<Estado> Estados
        {
            get { return estadosPorId.Values; }
        }

        public DepositoEstados(Dictionary<string, Estado> estadosPorId)
        {
            this.estadosPorId = estadosPorId ?? new Dictionary<string, Estado>();
        }

        public Estado ObterEstado(string idEstado)
        {
            Estado estado;
            estadosPorId.TryGetValue(idEstado, out estado);
            return estado;
        }
    }
}
