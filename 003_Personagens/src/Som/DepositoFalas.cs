/*
 * Lookup of speech entries by id over a given dictionary, where null is replaced by an empty
 * dictionary. An unknown id returns null.
 */
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Som
{
    public class DepositoFalas
    {
        private readonly Dictionary<string, Fala> falasPorId;

        /// <summary>
        /// A live view of the dictionary's values, not a copy.
        /// </summary>
        public ICollection<Fala> Falas => falasPorId.Values;

        public DepositoFalas(Dictionary<string, Fala> falasPorId)
        {
            if (falasPorId == null)
                falasPorId = new Dictionary<string, Fala>();
            this.falasPorId = falasPorId;
        }

        public Fala ObterFala(string idFala)
        {
            Fala fala;
            // TryGetValue leaves fala null for a missing id. A null idFala throws
            // ArgumentNullException.
            falasPorId.TryGetValue(idFala, out fala);
            return fala;
        }
    }
}
