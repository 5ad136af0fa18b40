/*
 * Enumerates viewport positions: full screen, the four sides and the four corners.
 */
namespace Zalvovo.Engine.Video
{
    public enum PosicaoViewPort
    {
        TelaInteira,
        Esquerda,
        Direita,
        Cima,
        Baixo,
        SuperiorEsquerda,
        SuperiorDireita,
        InferiorEsquerda,
        InferiorDireita,
    }
}
