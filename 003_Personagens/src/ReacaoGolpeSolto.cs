/*
 * Damage reaction for a lone hit: one of two variants.
 */
namespace Zalvovo.TrafMinimal
{
    public enum ReacaoGolpeSolto
    {
        Dano01,
        Dano02
    }
}
