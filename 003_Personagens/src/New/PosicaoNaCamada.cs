/*
 * Position within a render layer: back, middle or front.
 */
namespace Zalvovo.TrafMinimal.New
{
    public enum PosicaoNaCamada
    {
        Tras,
        Meio,
        Frente
    }
}
