/*
 * Identifies a player slot: none, the first or the second.
 */
namespace Zalvovo.TrafMinimal
{
    public enum IndiceJogador
    {
        Nenhum,
        Um,
        Dois
    }
}
