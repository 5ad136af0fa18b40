/*
 * DepositoSons holds loaded sound effects keyed by id and returns one on request.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Audio;

namespace Zalvovo.TrafMinimal.Som
{
    public class DepositoSons
    {
        private readonly Dictionary<string, SoundEffect> sonsPorId;

        public ICollection<SoundEffect> Sons
        {
            get { return sonsPorId.Values; }
        }

        public DepositoSons(Dictionary<string, SoundEffect> sonsPorId)
        {
            // A null dictionary is replaced by an empty one, so lookups never hit a null map.
            this.sonsPorId = sonsPorId ?? new Dictionary<string, SoundEffect>();
        }

        /// <summary>
        /// Returns null when the id is absent, because TryGetValue leaves the output at its
        /// default.
        /// </summary>
        public SoundEffect ObterSom(string idSom)
        {
            SoundEffect som;
            sonsPorId.TryGetValue(idSom, out som);
            return som;
        }
    }
}
