/*
 * Draws one sprite through Renderizador2D at the position and facing of a Localizacao2D. The
 * constructor takes the layer and Z from the location when it is built. Renderizar reads the
 * sprite and the location afresh on each call, so movement and animation changes show up without
 * rebuilding the object.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.New
{
    public class RenderizacaoSprite : Renderizacao
    {
        private readonly Renderizador2D renderizador2D;
        private readonly Sprite sprite;
        private readonly Localizacao2D localizacao2D;

        public RenderizacaoSprite(Renderizador2D renderizador2D, Sprite sprite, Localizacao2D localizacao2D)
        {
            this.renderizador2D = renderizador2D;
            this.sprite = sprite;
            this.localizacao2D = localizacao2D;
            Camada = localizacao2D.Camada;
            Z = localizacao2D.Z;

            PosicaoNaCamada = PosicaoNaCamada.Meio;
            TranslacaoParallax = 1;
            EscalaParallax = 0.5f;
        }

        public override void Renderizar()
        {
            renderizador2D.DesenharSprite(sprite.Celula, sprite.OrigemFinal, sprite.Escala,
                sprite.Espelhamento, sprite.Rotacao, localizacao2D.Posicao, localizacao2D.ViradoParaDireita,
                sprite.Cor);
        }
    }
}
