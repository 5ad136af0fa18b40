/*
 * Damage reaction for a hit in a combo: either variant, keep the current one, or alternate.
 */
namespace Zalvovo.TrafMinimal
{
    public enum ReacaoGolpeCombo
    {
        Dano01,
        Dano02,
        ManterAtual,
        Alternar
    }
}
