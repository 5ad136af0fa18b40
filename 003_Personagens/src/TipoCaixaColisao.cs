/*
 * Kinds of collision box: attack, defense, body and solid.
 */
namespace Zalvovo.TrafMinimal
{
    public enum TipoCaixaColisao
    {
        Ataque,
        Defesa,
        Corpo,
        Solida
    }
}
