/*
 * Picks a sprite's palette from the original palettes of a DepositoPaletas8Bits by IndiceAtual,
 * cycles that index with wraparound, and hands out Fogo, FogoRoxo and Finta palettes by index. The
 * arrays are read from the deposit on every call, so content loaded later shows up at once. An
 * index outside an array gives null rather than an exception.
 */
using Zalvovo.Engine.Recursos;

namespace Zalvovo.Engine.ManuseioAnimacao.Paletas
{
    /// <summary>
    /// Escolhe a paleta original de um sprite (trocando em círculo) e dá as paletas de efeito por índice.
    /// </summary>
    public class ControladorPaletas
    {
        private readonly DepositoPaletas8Bits depositoPaletas8Bits;

        public int IndiceAtual { get; set; }

        public Paleta8Bits PaletaAtual
        {
            get { return PaletaPorIndice(depositoPaletas8Bits.PaletasOriginais, IndiceAtual); }
        }

        public ControladorPaletas(DepositoPaletas8Bits depositoPaletas8Bits)
        {
            this.depositoPaletas8Bits = depositoPaletas8Bits;
        }

        public void TrocarParaPaletaSeguinte()
        {
            int quantidade = depositoPaletas8Bits.PaletasOriginais.Length;
            if (quantidade > 0)
            {
                // With 3 palettes, index 2 goes to 0; an empty set leaves the index unchanged.
                IndiceAtual = (IndiceAtual + 1) % quantidade;
            }
        }

        public void TrocarParaPaletaAnterior()
        {
            int quantidade = depositoPaletas8Bits.PaletasOriginais.Length;
            if (quantidade > 0)
            {
                // Adding quantidade keeps the operand non-negative for a valid index: with 3
                // palettes, 0 becomes 2.
                IndiceAtual = (IndiceAtual - 1 + quantidade) % quantidade;
            }
        }

        public Paleta8Bits PaletaFogoPorIndice(int indice)
        {
            return PaletaPorIndice(depositoPaletas8Bits.PaletasFogo, indice);
        }

        public Paleta8Bits PaletaFogoRoxoPorIndice(int indice)
        {
            return PaletaPorIndice(depositoPaletas8Bits.PaletasFogoRoxo, indice);
        }

        public Paleta8Bits PaletaFintaPorIndice(int indice)
        {
            return PaletaPorIndice(depositoPaletas8Bits.PaletasFinta, indice);
        }

        private static Paleta8Bits PaletaPorIndice(Paleta8Bits[] paletas, int indice)
        {
            return indice >= 0 && indice < paletas.Length ? paletas[indice] : null;
        }
    }
}
