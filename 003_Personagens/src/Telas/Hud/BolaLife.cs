/*
 * Draws one life ball of the fight HUD for one character, tied to the slice of life between
 * valorMinimo and valorMaximo. Update maps life to a level from 0 to 20, drives the ball, shine,
 * impact and glass-break animations, and starts a short shake when the level changes. Draw layers
 * the metal background, the ball or an inactive cell, the shine and the overlays at a position
 * that jitters while shaking. Draw only reads the level and shake counter that Update stores.
 */
namespace Zalvovo.TrafMinimal.Telas.Hud
{
    using System.Collections.Generic;
    using System.Linq;

    using Microsoft.Xna.Framework.Graphics;

    using Zalvovo.Engine;
    using Zalvovo.Engine.ManuseioAnimacao;
    using Zalvovo.Engine.ManuseioAnimacao.Paletas;

    using Zalvovo.TrafMinimal.New;
    using Sprite = Zalvovo.Engine.ManuseioAnimacao.Sprite;

    public class BolaLife
    {
        private const string IdCelulaFundoMetal = "172";

        private const string IdCelulaBolaInativaEsquerda = "lifeEsquerda";

        private const string IdCelulaBolaInativaDireita = "lifeDireita";

        /// <summary>
        /// Built lazily by IdAnimacoesBolasPorLife; keys run from 1 to 20 only.
        /// </summary>
        private Dictionary<int, string> idAnimacoesBolasPorLife;

        private readonly SpriteBatch spriteBatch;

        private readonly TelaLuta telaLuta;

        private readonly Renderizador2D renderizador2D;

        private readonly System.Random random;

        private readonly Zalvovo.Engine.ManuseioAnimacao.SpriteSheets.Celula celulaFundoMetal;

        private readonly Zalvovo.Engine.ManuseioAnimacao.SpriteSheets.Celula celulaBolaInativa;

        private readonly bool esquerda;

        private readonly int valorMinimo;

        private readonly int valorMaximo;

        private readonly Microsoft.Xna.Framework.Vector2 posicao;

        private readonly Sprite spriteBrilhoBola;

        private readonly Sprite spriteBolaLife;

        private readonly Sprite spriteBolaLifeImpacto;

        private readonly Sprite spriteBolaLifeQuebrandoVidro;

        /// <summary>
        /// Levels from this and the previous Update. Comparing them detects changes and the drop to
        /// zero.
        /// </summary>
        private int quantidadeLifeCorrespondenteAtual;

        private int quantidadeLifeCorrespondenteAnterior;

        /// <summary>
        /// Frames of shaking left. Update decrements it on every call and sets it to 8 on a level
        /// change, and Draw shakes only while it is above 0.
        /// </summary>
        private int framesTremer;

        /// <summary>
        /// Flipped every fourth game frame so that a low ball flashes red and black.
        /// </summary>
        private bool inverterCorFundoMetal;

        private Dictionary<int, string> IdAnimacoesBolasPorLife
        {
            get
            {
                if (this.idAnimacoesBolasPorLife == null)
                {
                    this.idAnimacoesBolasPorLife = new Dictionary<int, string>();
                    // There is no key 0. Level 0 only reaches Update with a previous level above 0
                    // (the break branch) or equal to it (no change), so it is never looked up.
                    for (var i = 1; i < 21; i++)
                    {
                        this.idAnimacoesBolasPorLife.Add(i, "Hp" + i);
                    }
                }

                return this.idAnimacoesBolasPorLife;
            }
        }

        private Personagem Personagem
        {
            get
            {
                // The left ball follows PersonagemUm and the right one PersonagemDois, read from
                // TelaLuta on each access.
                if (this.esquerda)
                {
                    return this.telaLuta.PersonagemUm;
                }

                return this.telaLuta.PersonagemDois;
            }
        }

        public BolaLife(bool esquerda, int valorMinimo, int valorMaximo, Microsoft.Xna.Framework.Vector2 posicao)
        {
            this.esquerda = esquerda;
            this.valorMinimo = valorMinimo;
            this.valorMaximo = valorMaximo;
            this.posicao = posicao;
            this.spriteBatch = Servicos.Get<SpriteBatch>();
            this.telaLuta = Servicos.Get<TelaLuta>();
            this.renderizador2D = Servicos.Get<Renderizador2D>();
            this.random = Servicos.Get<System.Random>();

            var containerDepositos = Servicos.Get<ContainerDepositos>();

            var interfaceSpriteSheets = containerDepositos.SpriteSheets("Interface");
            var interfaceAnimacoes = containerDepositos.Animacoes("Interface");

            this.celulaFundoMetal = interfaceSpriteSheets.ObterSpriteSheet("2").ObterCelula(IdCelulaFundoMetal);
            this.celulaBolaInativa = interfaceSpriteSheets.ObterSpriteSheet("2")
                .ObterCelula(esquerda ? IdCelulaBolaInativaEsquerda : IdCelulaBolaInativaDireita);

            this.spriteBolaLife = new Sprite(
                interfaceSpriteSheets,
                interfaceAnimacoes,
                new DepositoPaletas8Bits(string.Empty, string.Empty));

            this.spriteBolaLifeImpacto = new Sprite(
                interfaceSpriteSheets,
                interfaceAnimacoes,
                new DepositoPaletas8Bits(string.Empty, string.Empty));

            // The impact and glass-break overlays are set up once here; Update later only restarts
            // them with ReiniciarAnimacao.
            this.spriteBolaLifeImpacto.ControladorAnimacoes.TrocarAnimacao("LifeImpacto", true, 1);

            this.spriteBolaLifeQuebrandoVidro = new Sprite(
                interfaceSpriteSheets,
                interfaceAnimacoes,
                new DepositoPaletas8Bits(string.Empty, string.Empty));

            this.spriteBolaLifeQuebrandoVidro.ControladorAnimacoes.TrocarAnimacao("LifeQuebrandoAntigo", true, 1);

            this.spriteBrilhoBola = new Sprite(
                interfaceSpriteSheets,
                interfaceAnimacoes,
                new DepositoPaletas8Bits(string.Empty, string.Empty));

            this.spriteBrilhoBola.ControladorAnimacoes.TrocarAnimacao("BrilhoEsferaHp", false, 1);
        }

        /// <summary>
        /// At or above valorMaximo the level is 20, and below valorMinimo it is 0. In between, each
        /// point of life below valorMaximo is one level below 20: with valorMinimo 21 and
        /// valorMaximo 40, life 21 gives 1 and life 35 gives 15.
        /// </summary>
        private int LifeCorrespondente(int lifeTotal)
        {
            if (lifeTotal >= this.valorMaximo)
            {
                return 20;
            }

            if (lifeTotal < this.valorMinimo)
            {
                return 0;
            }

            return 20 - (this.valorMaximo - lifeTotal);
        }

        public void Update(long frameAtual)
        {
            // The flag flips on frames 0, 4, 8 and so on, so each colour lasts four frames.
            if (frameAtual % 4 == 0)
            {
                this.inverterCorFundoMetal = !this.inverterCorFundoMetal;
            }

            // It can go below zero; only values above 0 cause shaking.
            this.framesTremer--;

            this.quantidadeLifeCorrespondenteAtual = this.LifeCorrespondente(this.Personagem.Vida);

            // Sprites advance before any animation change below, so a newly chosen animation is
            // not advanced in this call.
            this.spriteBrilhoBola.Update();
            this.spriteBolaLife.Update();
            this.spriteBolaLifeImpacto.Update();
            this.spriteBolaLifeQuebrandoVidro.Update();

            // A drop from any level to 0 breaks the ball. The main sprite plays LifeQuebrando, the
            // glass overlay restarts and a sound plays, with no shake.
            if (this.quantidadeLifeCorrespondenteAnterior > 0 && this.quantidadeLifeCorrespondenteAtual == 0)
            {
                this.spriteBolaLife.ControladorAnimacoes.TrocarAnimacao("LifeQuebrando", false, 1);
                this.spriteBolaLifeQuebrandoVidro.ControladorAnimacoes.ReiniciarAnimacao(false, 1);

                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("EsferasQuebrando").Play();
            }
            else if (this.quantidadeLifeCorrespondenteAtual != this.quantidadeLifeCorrespondenteAnterior)
            {
                this.spriteBolaLife.ControladorAnimacoes.TrocarAnimacao(
                    this.IdAnimacoesBolasPorLife[this.quantidadeLifeCorrespondenteAtual],
                    false,
                    1);

                this.spriteBolaLifeImpacto.ControladorAnimacoes.ReiniciarAnimacao(false, 1);
                this.framesTremer = 8;
            }

            // Stored last, so the next Update compares against this level.
            this.quantidadeLifeCorrespondenteAnterior = this.quantidadeLifeCorrespondenteAtual;
        }

        public void Draw()
        {
            var posicaoFinal = this.posicao;

            // Next(4) gives 0 to 3, so each axis moves up to 3 either way, chosen anew on every
            // Draw.
            if (this.framesTremer > 0)
            {
                var sinalX = this.random.Next(2) == 0 ? 1 : -1;
                var sinalY = this.random.Next(2) == 0 ? 1 : -1;

                var deslocamentoX = this.random.Next(4) * sinalX;
                var deslocamentoY = this.random.Next(4) * sinalY;

                posicaoFinal.X = posicaoFinal.X + deslocamentoX;
                posicaoFinal.Y = posicaoFinal.Y + deslocamentoY;
            }

            if (this.quantidadeLifeCorrespondenteAtual > 0)
            {
                // Levels 1 to 6 flash red and black with inverterCorFundoMetal. Level 7 and above
                // use a white tint, which leaves the texture colours unchanged.
                var corFundoMetal = this.quantidadeLifeCorrespondenteAtual < 7
                                        ? this.inverterCorFundoMetal
                                              ? Microsoft.Xna.Framework.Color.Red
                                              : Microsoft.Xna.Framework.Color.Black
                                        : Microsoft.Xna.Framework.Color.White;

                this.spriteBatch.Draw(
                    this.celulaFundoMetal.SpriteSheet.Textura,
                    posicaoFinal,
                    this.celulaFundoMetal.Superficie,
                    corFundoMetal,
                    0f,
                    this.celulaFundoMetal.OrigemPadrao,
                    1f,
                    SpriteEffects.None,
                    0f);
            }

            // The ball is still drawn at level 0 while its break animation plays.
            if (this.quantidadeLifeCorrespondenteAtual > 0
                || this.spriteBolaLife.ControladorAnimacoes.TocandoAnimacao)
            {
                // When life is above valorMaximo, the static inactive cell replaces the animated
                // ball. At exactly valorMaximo the level is 20 and the animated ball is drawn.
                if (this.Personagem.Vida > this.valorMaximo)
                {
                    this.spriteBatch.Draw(
                        this.celulaBolaInativa.SpriteSheet.Textura,
                        posicaoFinal,
                        this.celulaBolaInativa.Superficie,
                        Microsoft.Xna.Framework.Color.White,
                        0f,
                        this.celulaBolaInativa.OrigemPadrao,
                        1f,
                        SpriteEffects.None,
                        0f);
                }
                else
                {
                    this.DesenharSprite(this.spriteBolaLife, posicaoFinal);

                    // The shine shows at the same levels that get the white background, 7 and
                    // above.
                    if (this.quantidadeLifeCorrespondenteAtual > 6)
                    {
                        this.DesenharSprite(this.spriteBrilhoBola, posicaoFinal);
                    }
                }
            }

            if (this.quantidadeLifeCorrespondenteAtual == 0
                && this.spriteBolaLifeQuebrandoVidro.ControladorAnimacoes.TocandoAnimacao)
            {
                this.DesenharSprite(this.spriteBolaLifeQuebrandoVidro, posicaoFinal);
            }

            // The impact overlay is drawn last, so it sits on top of the other layers.
            if (this.spriteBolaLifeImpacto.ControladorAnimacoes.TocandoAnimacao)
            {
                this.DesenharSprite(this.spriteBolaLifeImpacto, posicaoFinal);
            }
        }

        private void DesenharSprite(Sprite sprite, Microsoft.Xna.Framework.Vector2 posicaoFinal)
        {
            // Only the first layer of the current animation's PlanoMeio is drawn, using its key
            // frame for the current frame; an empty key frame draws nothing.
            var quadroChave =
               (Zalvovo.Engine.ManuseioAnimacao.Animacoes.QuadroChaveAnimacao)
               sprite.ControladorAnimacoes.AnimacaoAtual.PlanoMeio.Camadas.First()
                   .QuadroChavePorFrame(sprite.ControladorAnimacoes.FrameAtual);

            if (quadroChave.EstaVazio)
            {
                return;
            }

            this.renderizador2D.DesenharSprite(
                quadroChave.Celula.SpriteSheet.Textura,
                quadroChave.Celula.Superficie,
                quadroChave.OrigemFinal,
                1,
                0f,
                SpriteEffects.None,
                Zalvovo.Engine.ManuseioAnimacao.Animacoes.TipoRotacao.Nula,
                posicaoFinal,
                this.esquerda,
                Microsoft.Xna.Framework.Color.White);
        }
    }
}
