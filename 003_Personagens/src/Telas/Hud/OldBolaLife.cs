/*
 * HUD life orb for one player. Each Update maps that player's Vida to a fill step from 0 to 10 and
 * compares it with the previous step. A drop restarts an impact animation, and crossing a
 * threshold starts a blinking or breaking animation and sound. Draw shows the cell for the current
 * step plus any animation still playing. Update must run before Draw, because the step starts at 0
 * and nothing is shown until Update computes it.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.Engine.ManuseioAnimacao.Paletas;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;

namespace Zalvovo.TrafMinimal.Telas.Hud
{
    public class OldBolaLife
    {
        private Dictionary<int, Celula> celulasBolasPorLife;
        /// <summary>
        /// Created lazily on first access. Keys 1 to 10 map to the cells named 28 to 37 in sheet
        /// "2" of the "Interface" depot.
        /// </summary>
        private Dictionary<int, Celula> CelulasBolasPorLife
        {
            get
            {
                if (celulasBolasPorLife == null)
                {
                    this.celulasBolasPorLife = new Dictionary<int, Celula>();

                    ContainerDepositos containerDepositos = Servicos.Get<ContainerDepositos>();
                    DepositoSpriteSheets depositoSpriteSheets = containerDepositos.SpriteSheets("Interface");

                    for (int i = 0; i < 10; i++)
                        this.celulasBolasPorLife.Add(1 + i, depositoSpriteSheets.ObterSpriteSheet("2").ObterCelula((28 + i).ToString()));
                }

                return this.celulasBolasPorLife;
            }
        }

        private readonly SpriteBatch spriteBatch;
        private readonly TelaLuta telaLuta;
        private readonly Renderizador2D renderizador2D;

        private readonly bool esquerda;
        private readonly int valorMinimo;
        private readonly int valorMaximo;
        private readonly Vector2 posicao;

        private readonly Sprite spriteBolaLife;
        private readonly Sprite spriteBolaLifeImpacto;

        private Personagem Personagem
        {
            // The left orb follows PersonagemUm and the right orb follows PersonagemDois.
            get { return this.esquerda ? this.telaLuta.PersonagemUm : this.telaLuta.PersonagemDois; }
        }

        private int quantidadeLifeCorrespondenteAtual;
        private int quantidadeLifeCorrespondenteAnterior;

        public OldBolaLife(bool esquerda, int valorMinimo, int valorMaximo, Vector2 posicao)
        {
            this.esquerda = esquerda;
            this.valorMinimo = valorMinimo;
            this.valorMaximo = valorMaximo;
            this.posicao = posicao;

            this.spriteBatch = Servicos.Get<SpriteBatch>();
            this.telaLuta = Servicos.Get<TelaLuta>();
            this.renderizador2D = Servicos.Get<Renderizador2D>();

            ContainerDepositos containerDepositos = Servicos.Get<ContainerDepositos>();
            DepositoSpriteSheets depositoSpriteSheets = containerDepositos.SpriteSheets("Interface");
            DepositoAnimacoes depositoAnimacoes = containerDepositos.Animacoes("Interface");
            // Both sprites share the "Interface" sheets and animations and use a palette depot
            // built from empty names.
            this.spriteBolaLife = new Sprite(depositoSpriteSheets, depositoAnimacoes, new DepositoPaletas8Bits(string.Empty, string.Empty));
            this.spriteBolaLifeImpacto = new Sprite(depositoSpriteSheets, depositoAnimacoes, new DepositoPaletas8Bits(string.Empty, string.Empty));
            // The impact sprite gets its animation once here. Update only restarts it afterwards.
            this.spriteBolaLifeImpacto.ControladorAnimacoes.TrocarAnimacao("LifeImpacto", true);
        }

        private int LifeCorrespondente(int lifeTotal)
        {
            // A full orb shows 10 steps and anything below valorMinimo shows 0. Otherwise each
            // point below valorMaximo removes one step: with a maximum of 40, a life of 37 gives
            // 10 - 3 = 7.
            if (lifeTotal >= this.valorMaximo)
                return 10;

            if (lifeTotal < this.valorMinimo)
                return 0;

            return 10 - (this.valorMaximo - lifeTotal);
        }

        public void Update()
        {
            this.quantidadeLifeCorrespondenteAtual = this.LifeCorrespondente(this.Personagem.Vida);

            this.spriteBolaLife.Update();
            this.spriteBolaLifeImpacto.Update();

            // Any drop in the step replays the impact animation.
            if (this.quantidadeLifeCorrespondenteAtual < this.quantidadeLifeCorrespondenteAnterior)
                this.spriteBolaLifeImpacto.ControladorAnimacoes.ReiniciarAnimacao(false);

            // A step that falls from 5 or more to 4 or less starts the blinking animation.
            if(quantidadeLifeCorrespondenteAnterior > 4 && quantidadeLifeCorrespondenteAtual < 5)
                this.spriteBolaLife.ControladorAnimacoes.TrocarAnimacao("LifePiscando", false);
            else if (quantidadeLifeCorrespondenteAnterior > 0 && quantidadeLifeCorrespondenteAtual == 0)
            {
                // Reaching zero from a positive step plays the breaking animation and the
                // "EsferasQuebrando" sound.
                this.spriteBolaLife.ControladorAnimacoes.TrocarAnimacao("LifeQuebrando", false);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("EsferasQuebrando").Play();
            }
            
            // The step is stored last, so the next Update compares against this frame's value.
            this.quantidadeLifeCorrespondenteAnterior = this.quantidadeLifeCorrespondenteAtual;
        }

        public void Draw()
        {
            // Only positive steps index the cell dictionary, so an empty orb draws no base cell.
            if (quantidadeLifeCorrespondenteAtual > 0)
            {
                Celula celula = this.CelulasBolasPorLife[this.quantidadeLifeCorrespondenteAtual];
                this.spriteBatch.Draw(celula.SpriteSheet.Textura, this.posicao, celula.Superficie, Color.White, 0f, celula.OrigemPadrao, 1, SpriteEffects.None, 0);
            }

            if (spriteBolaLife.ControladorAnimacoes.TocandoAnimacao)
                DesenharSprite(spriteBolaLife);
            if (spriteBolaLifeImpacto.ControladorAnimacoes.TocandoAnimacao)
                DesenharSprite(spriteBolaLifeImpacto);
        }

        private void DesenharSprite(Sprite sprite)
        {
            // Uses the keyframe of the first layer of the animation's middle plane at the sprite's
            // current frame. The cast assumes that keyframe is a QuadroChaveAnimacao.
            QuadroChaveAnimacao quadroChaveAnimacao = (QuadroChaveAnimacao)sprite.ControladorAnimacoes.AnimacaoAtual.PlanoMeio.Camadas.First().QuadroChavePorFrame(sprite.ControladorAnimacoes.FrameAtual);
            // The sprite is drawn at the orb's position, and esquerda goes into the argument that
            // SpriteEstatico uses for ViradoParaDireita.
            this.renderizador2D.DesenharSprite(quadroChaveAnimacao.Celula.SpriteSheet.Textura, quadroChaveAnimacao.Celula.Superficie, quadroChaveAnimacao.OrigemFinal, 1, 0, SpriteEffects.None, TipoRotacao.Nula, this.posicao, this.esquerda, Color.White);
        }
    }
}
