/*
 * Stages of the Gana bar: appearing, filling, full, draining and dead.
 */
namespace Zalvovo.TrafMinimal.Telas.Hud
{
    public enum EstadoBarraGana
    {
        Surgindo,
        Enchendo,
        Completa,
        Gastando,
        Morta
    }
}
