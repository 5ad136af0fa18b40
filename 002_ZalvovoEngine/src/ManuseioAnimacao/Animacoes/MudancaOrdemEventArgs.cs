/*
 * Event arguments that carry a new TipoOrdem value, set once in the constructor and read-only to
 * subscribers afterwards.
 */
using System;

namespace Zalvovo.Engine.ManuseioAnimacao.Animacoes
{
    public class MudancaOrdemEventArgs : EventArgs
    {
        public TipoOrdem NovaOrdem
        {
            get;
            private set;
        }

        public MudancaOrdemEventArgs(TipoOrdem novaOrdem)
        {
            NovaOrdem = novaOrdem;
        }
    }
}
