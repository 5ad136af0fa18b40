/*
 * Event arguments carrying an integer gana amount, set once in the constructor and read-only to
 * other classes.
 */
namespace Zalvovo.TrafMinimal
{
    using System;

    public class QuantidadeGanaArgs : EventArgs
    {
        public int Quantidade { get; private set; }

        public QuantidadeGanaArgs(int quantidade)
        {
            Quantidade = quantidade;
        }
    }
}
