/*
 * Phases of the fight screen, from showing the round through to triumph.
 */
namespace Zalvovo.TrafMinimal.Telas
{
    public enum EstadoLuta
    {
        ExibindoRound,
        Apresentacao,
        Anuncio,
        Luta,
        Traf,
        Morrendo,
        CameraCentralizando,
        Pose,
        Triunfo
    }
}
