/*
 * Defines the kinds of sequence steps and the kinds of input conditions.
 */
namespace Zalvovo.Engine.ManuseioEntrada.ExecucaoSequencias
{
    public enum TipoPasso
    {
        Pressionar,
        Soltar
    }

    public enum TipoCondicao
    {
        EstaPressionado,
        NaoEstaPressionado
    }
}
