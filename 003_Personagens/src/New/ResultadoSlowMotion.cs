/*
 * Result of one slow-motion step: nothing, a pause decremented, or a point advanced.
 */
namespace Zalvovo.TrafMinimal.New
{
    public enum ResultadoSlowMotion
    {
        Nada,
        DecrementouPausa,
        AvancouPonto
    }
}
