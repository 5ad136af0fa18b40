/*
 * Anchor point of a drawn element: one of nine grid positions, or a custom one.
 */
namespace Zalvovo.TrafMinimal
{
    public enum PosicaoOrigem
    {
        TopoEsquerda,
        TopoCentro,
        TopoDireita,

        CentroEsquerda,
        Centro,
        CentroDireita,

        BaixoEsquerda,
        BaixoCentro,
        BaixoDireita,

        Personalizada
    }
}
