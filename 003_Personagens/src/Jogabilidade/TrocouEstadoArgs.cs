/*
 * Event data for a state change, carrying one flag that says whether the change happened through a
 * cancel.
 */
using Microsoft.Xna.Framework;
using System;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Telas;

namespace Zalvovo.TrafMinimal.Jogabilidade
{
    public class TrocouEstadoArgs : EventArgs
    {
        /// <summary>
        /// The setter is private, so the value set in the constructor cannot change afterwards.
        /// </summary>
        public bool ViaCancelamento { get; private set; }

        public TrocouEstadoArgs(bool viaCancelamento)
        {
            ViaCancelamento = viaCancelamento;
        }
    }
}
