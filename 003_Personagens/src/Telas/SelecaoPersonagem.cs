/*
 * Handles one side of the character selection: it reads that player's commands to change character
 * and palette and to confirm, then draws the name, the portrait, the thumbnails and either the
 * cursor or a dark overlay. The index of the chosen character drives the lookups into
 * FabricaPersonagens.DescricoesPersonagens for name, code, cell and palette. The index also drives
 * the lookups into the cursor-position arrays. A TelaSelecao service gives it the opposite side's
 * selection, so two instances stay coordinated: one side cannot hold the same character and
 * palette as the other. Update moves the selection only while editable and not yet confirmed; Draw
 * opens and closes its own SpriteBatch passes.
 */
namespace Zalvovo.TrafMinimal.Telas
{
    using Engine;
    using Engine.Video;
    using Engine.ManuseioAnimacao;
    using Engine.ManuseioAnimacao.SpriteSheets;
    using Engine.ManuseioAnimacao.Animacoes;
    using Engine.ManuseioAnimacao.Paletas;
    using Engine.ManuseioEntrada.Dispositivos;
    using Engine.ManuseioEntrada.Controles;
    using Engine.Recursos;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Zalvovo.Ecs;
    using System.Linq;

    /// <summary>
    /// Seleção de personagem do na parte de escolha no Trajes Fatais.
    /// </summary>
    public class SelecaoPersonagem
    {
        #region Propriedades

        /// <summary>
        /// Gap from the screen edge for the name text; on the right side it is recomputed from the
        /// measured name width.
        /// </summary>
        private const int DistanciaNomePersonagemDoCanto = 49;

        private const int DistanciaCelulaFundoDoCanto = 49;

        private readonly Color corTexto = new Color(255, 255, 255);

        private GerenciadorVideoJogo gerenciadorVideoJogo;

        private SpriteBatch spriteBatch;

        /// <summary>
        /// Shader fetched as a service; Draw feeds it the chosen palette texture through its
        /// "PaletaAtual" parameter before drawing the portrait.
        /// </summary>
        private Effect aplicaPaleta;

        private Renderizador2D renderizador2D;

        /// <summary>
        /// Screen that owns both selections; TrocarPaleta reads the opposite side's indices through
        /// it.
        /// </summary>
        private TelaSelecao telaSelecao;

        private ContainerDepositos containerDepositos;

        private Vector2 posicaoNomePersonagem = new Vector2(DistanciaNomePersonagemDoCanto, 21);

        private Vector2 posicaoCelulaFundo = new Vector2(DistanciaCelulaFundoDoCanto, 66);

        private bool esquerda;

        private ControleJogador controleJogador;

        private SpriteFont fonteNomePersonagem;

        private Celula celulaFundo;

        private Vector2 posicaoCelulaPersonagem;

        /// <summary>
        /// Four cursor positions per side, looked up by IndicePersonagemSelecionado in Draw.
        /// </summary>
        private Vector2[] posicoesCursorEsquerda = new[] { new Vector2(246, 121), new Vector2(283, 154), new Vector2(320, 121), new Vector2(357, 154) };

        private Vector2[] posicoesCursorDireita = new[] { new Vector2(246, 232), new Vector2(283, 268), new Vector2(320, 232), new Vector2(357, 268) };

        /// <summary>
        /// Personagem está selecionado?
        /// </summary>
        public bool Selecionado { get; set; }

        /// <summary>
        /// Índice do personagem escolhido.
        /// </summary>
        public int IndicePersonagemSelecionado { get; set; }

        /// <summary>
        /// Índice da paleta escolhida.
        /// </summary>
        public int IndicePaletaSelecionada { get; private set; }

        /// <summary>
        /// Lookups through IndicePersonagemSelecionado run on each access, so they always follow
        /// the current selection and never cache.
        /// </summary>
        private string NomePersonagem
        {
            get { return FabricaPersonagens.DescricoesPersonagens[this.IndicePersonagemSelecionado].NomeCompleto; }
        }

        private string CodigoPersonagem
        {
            get { return FabricaPersonagens.DescricoesPersonagens[this.IndicePersonagemSelecionado].Codigo; }
        }

        private string IdCelulaSelecaoPersonagem
        {
            get { return FabricaPersonagens.DescricoesPersonagens[this.IndicePersonagemSelecionado].IdCelulaSelecao; }
        }

        private string CodigoPaletaPersonagem
        {
            get { return FabricaPersonagens.DescricoesPersonagens[this.IndicePersonagemSelecionado].CodigoPaleta; }
        }

        private Celula CelulaPersonagem
        {
            get
            {
                DepositoSpriteSheets depositoSpriteSheets = containerDepositos.SpriteSheets(this.CodigoPersonagem);
                return depositoSpriteSheets.ObterSpriteSheet("interface").ObterCelula(this.IdCelulaSelecaoPersonagem);
            }
        }

        /// <summary>
        /// Dark version of the portrait: the same "interface" sheet with "_Preto" appended to the
        /// selection cell id.
        /// </summary>
        private Celula CelulaPersonagemPreto
        {
            get
            {
                DepositoSpriteSheets depositoSpriteSheets = containerDepositos.SpriteSheets(this.CodigoPersonagem);
                return depositoSpriteSheets.ObterSpriteSheet("interface").ObterCelula(string.Concat(this.IdCelulaSelecaoPersonagem, "_Preto"));
            }
        }

        /// <summary>
        /// Palette set of the current character; its PaletasOriginais length is the range that
        /// IndicePaletaSelecionada wraps within.
        /// </summary>
        private DepositoPaletas8Bits DepositoPaletas8Bits
        {
            get
            {
                return containerDepositos.Paletas8Bits(this.CodigoPaletaPersonagem);
            }
        }

        private SpriteEstatico spriteMiniaturas;

        private Sprite spriteCursor;

        #endregion

        #region Construtores

        /// <summary>
        /// Construtor.
        /// </summary>
        /// <param name="esquerda">Seleção de personagem da esquerda?</param>
        public SelecaoPersonagem(bool esquerda)
        {
            this.esquerda = esquerda;
            this.gerenciadorVideoJogo = Servicos.Get<GerenciadorVideoJogo>();
            this.spriteBatch = Servicos.Get<SpriteBatch>();
            this.aplicaPaleta = Servicos.Get<Effect>();
            this.renderizador2D = Servicos.Get<Renderizador2D>();
            this.telaSelecao = Servicos.Get<TelaSelecao>();
            this.containerDepositos = Servicos.Get<ContainerDepositos>();

            GerenciadorRecursos gerenciadorRecursos = Servicos.Get<GerenciadorRecursos>();
            this.fonteNomePersonagem = gerenciadorRecursos.Load<SpriteFont>(@"Conteudo\Fontes\NomePersonagem");
            DepositoSpriteSheets depositoSpriteSheets = containerDepositos.SpriteSheets("Interface");
            DepositoAnimacoes depositoAnimacoes = containerDepositos.Animacoes("Interface");

            // Each side has its own background cell, "135" on the left and "136" on the right.
            string idCelulaFundo = esquerda ? "135" : "136";
            this.celulaFundo = depositoSpriteSheets.ObterSpriteSheet("1").ObterCelula(idCelulaFundo);

            this.posicaoCelulaPersonagem = esquerda ? new Vector2(60, 350) : new Vector2(580, 350);
            this.IndicePersonagemSelecionado = 0;
            this.IndicePaletaSelecionada = 0;

            // Left maps to player index 1 and right to 2. The cast depends on those numeric values
            // of IndiceJogador.
            var indiceJogador = (IndiceJogador)(esquerda ? 1 : 2);

            this.controleJogador = SystemsManager.Get<GerenciadorJogadores>()
                                                    .PorIndice(indiceJogador)
                                                    .GerenciadorControleJogador
                                                    .ControleJogador;

            if (!this.esquerda)
            {
                this.posicaoCelulaFundo.X = this.gerenciadorVideoJogo.LarguraResolucaoNativa - this.celulaFundo.Superficie.Width - SelecaoPersonagem.DistanciaCelulaFundoDoCanto;

                // The name is measured here with the initial character (index 0). Draw repeats
                // this each frame because the width changes with the selection.
                Vector2 tamanho = this.fonteNomePersonagem.MeasureString(this.NomePersonagem);

                //pra ficar simétrico colando como botão à direita.
                this.posicaoNomePersonagem.X = this.gerenciadorVideoJogo.LarguraResolucaoNativa - tamanho.X - SelecaoPersonagem.DistanciaNomePersonagemDoCanto;
            }

            // The cursor sprite uses the "Interface" sheets and animations with an empty palette
            // set. Its animation is chosen by side and advanced only in Update.
            this.spriteCursor = new Sprite(depositoSpriteSheets, depositoAnimacoes, new DepositoPaletas8Bits(string.Empty, string.Empty));
            this.spriteCursor.ControladorAnimacoes.TrocarAnimacao(esquerda ? "P2" : "P1", false, 1);

            // Character thumbnails, drawn centered at (319, 195) behind the cursor.
            this.spriteMiniaturas = new SpriteEstatico("Interface", "1", "144");
            this.spriteMiniaturas.Posicao = new Vector2(319, 195);
            this.spriteMiniaturas.ViradoParaDireita = true;
            this.spriteMiniaturas.PosicaoOrigem = PosicaoOrigem.Centro;
        }

        #endregion

        #region Métodos públicos

        /// <summary>
        /// Update da seleção de personagem.
        /// </summary>
        /// <param name="frameJogo">Frame atual do jogo.</param>
        /// <param name="podeEditar">Pode editar essa seleção de jogador?</param>
        public void Update(long frameJogo, bool podeEditar)
        {
            // After confirming, or while this player's control configurator is editing, input is
            // ignored. Selecionado must be reset from outside to reopen the choice.
            if (this.Selecionado || !podeEditar)
            {
                return;
            }

            this.spriteCursor.Update();

            // The character changes before the palette so the collision check in TrocarPaleta
            // compares against the character chosen this frame.
            this.TrocarPersonagem();
            this.TrocarPaleta();

            // The Traf command confirms the choice and plays a voice chosen from the character
            // index; any index above 3 uses the default sound.
            if (this.controleJogador.ComandosForamPressionadosAgora(Comando.Traf))
            {
                this.Selecionado = true;
                string nomeSom;

                switch (this.IndicePersonagemSelecionado)
                {
                    case 0:
                        nomeSom = "Lucy";
                        break;
                    case 1:
                        nomeSom = "Lucy";
                        break;
                    case 2:
                        nomeSom = "Lourenco";
                        break;
                    case 3:
                        nomeSom = "Cristiano";
                        break;
                    default:
                        nomeSom = "Cristiano";
                        break;
                }

                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom(nomeSom).Play();
            }
        }

        /// <summary>
        /// Draw da seleção
        /// </summary>
        /// <param name="frameJogo">Frame atual do jogo.</param>
        public void Draw(long frameJogo)
        {
            // The name, the portrait and the thumbnails with cursor or overlay go in three
            // separate batches, each with the same projection matrix.
            Matrix matrizProjecao = this.gerenciadorVideoJogo.MatrizProjecao;

            // Right-aligns the name each frame: X = native width − measured width − gap. A longer
            // name therefore grows leftward.
            if (!this.esquerda)
            {
                this.posicaoNomePersonagem.X = this.gerenciadorVideoJogo.LarguraResolucaoNativa - this.fonteNomePersonagem.MeasureString(this.NomePersonagem).X - SelecaoPersonagem.DistanciaNomePersonagemDoCanto;
            }

            this.spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, matrizProjecao);
            this.spriteBatch.DrawString(this.fonteNomePersonagem, this.NomePersonagem, this.posicaoNomePersonagem, this.corTexto);
            this.spriteBatch.End();

            // Immediate mode draws each sprite at its call, so the palette pass applied just
            // before takes effect on the portrait; Deferred would draw later, after the pass state
            // could have changed.
            this.spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, null, null, null, null, matrizProjecao);
            Paleta8Bits paletaAtual = this.DepositoPaletas8Bits.PaletasOriginais[this.IndicePaletaSelecionada];
            // The palette texture is picked by facing, the left side using
            // TexturaViradaParaEsquerda, to match the flip flag given to DesenharSprite.
            this.aplicaPaleta.Parameters["PaletaAtual"].SetValue(esquerda ? paletaAtual.TexturaViradaParaEsquerda : paletaAtual.TexturaViradaParaDireita);
            this.aplicaPaleta.Techniques[0].Passes[0].Apply();
            this.renderizador2D.DesenharSprite(this.CelulaPersonagem, this.CelulaPersonagem.OrigemPadrao, 1, SpriteEffects.None, TipoRotacao.Nula, this.posicaoCelulaPersonagem, this.esquerda, Color.White);
            this.spriteBatch.End();

            this.spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, matrizProjecao);
            this.spriteMiniaturas.Draw();


            // A confirmed side covers its portrait with the dark cell tinted black at alpha 150
            // and hides the cursor. It uses the normal cell's origin so the two line up.
            if (this.Selecionado)
            {
                this.renderizador2D.DesenharSprite(
                    this.CelulaPersonagemPreto,
                    this.CelulaPersonagem.OrigemPadrao,
                    1,
                    SpriteEffects.None,
                    TipoRotacao.Nula,
                    this.posicaoCelulaPersonagem,
                    this.esquerda,
                    new Color(0, 0, 0, 150));
            }
            else if (!this.Selecionado)
            {
                // Takes the keyframe of the first layer of the middle plane at the cursor's
                // current frame. An empty keyframe draws nothing that frame, letting the cursor
                // blink.
                var quadroChaveAnimacao = (QuadroChaveAnimacao)this.spriteCursor.ControladorAnimacoes.AnimacaoAtual.PlanoMeio.Camadas.First().QuadroChavePorFrame(this.spriteCursor.ControladorAnimacoes.FrameAtual);

                if (!quadroChaveAnimacao.EstaVazio)
                {
                    this.renderizador2D.DesenharSprite(
                    quadroChaveAnimacao.Celula.SpriteSheet.Textura,
                    quadroChaveAnimacao.Celula.Superficie,
                    quadroChaveAnimacao.OrigemFinal,
                    1,
                    0,
                    SpriteEffects.None,
                    TipoRotacao.Nula,
                    this.esquerda ? this.posicoesCursorEsquerda[this.IndicePersonagemSelecionado] : this.posicoesCursorDireita[this.IndicePersonagemSelecionado],
                    true,
                        Color.White);
                }
            }

            this.spriteBatch.End();
        }

        #endregion

        #region Métodos privados

        /// <summary>
        /// Frente takes priority over Tras within one frame. Only on a wrap does the palette reset
        /// to 0: past the last character it wraps to 0, and below 0 it wraps to the last.
        /// </summary>
        private void TrocarPersonagem()
        {
            if (this.controleJogador.ComandosForamPressionadosAgora(Comando.Frente))
            {
                this.IndicePersonagemSelecionado++;
                if (this.IndicePersonagemSelecionado >= FabricaPersonagens.DescricoesPersonagens.Count)
                {
                    this.IndicePersonagemSelecionado = 0;
                    this.IndicePaletaSelecionada = 0;
                }
            }
            else if (this.controleJogador.ComandosForamPressionadosAgora(Comando.Tras))
            {
                this.IndicePersonagemSelecionado--;
                if (this.IndicePersonagemSelecionado < 0)
                {
                    this.IndicePersonagemSelecionado = FabricaPersonagens.DescricoesPersonagens.Count - 1;
                    this.IndicePaletaSelecionada = 0;
                }
            }
        }

        /// <summary>
        /// Cycles the palette with Baixo/Cima and wraps within PaletasOriginais. It then avoids
        /// matching the opposite side: same character and same palette means one more step.
        /// </summary>
        private void TrocarPaleta()
        {
            bool cimaFoiPressionado = false;

            if (this.controleJogador.ComandosForamPressionadosAgora(Comando.Baixo))
            {
                this.IndicePaletaSelecionada++;
                if (this.IndicePaletaSelecionada >= this.DepositoPaletas8Bits.PaletasOriginais.Length)
                {
                    this.IndicePaletaSelecionada = 0;
                }
            }
            else if (this.controleJogador.ComandosForamPressionadosAgora(Comando.Cima))
            {
                cimaFoiPressionado = true;
                this.IndicePaletaSelecionada--;
                if (this.IndicePaletaSelecionada < 0)
                {
                    this.IndicePaletaSelecionada = this.DepositoPaletas8Bits.PaletasOriginais.Length - 1;
                }
            }

            // The extra step follows the press direction: up after Cima, otherwise down. That
            // covers a frame with no press, where a character change caused the match. Example
            // with 3 palettes and the other side on palette 1: Baixo from 0 gives 1, collides,
            // becomes 2; Cima from 2 gives 1, collides, becomes 0.
            if (this.esquerda)
            {
                if (this.telaSelecao.SelecaoPersonagemDireita.IndicePaletaSelecionada == this.IndicePaletaSelecionada
                    && this.telaSelecao.SelecaoPersonagemDireita.IndicePersonagemSelecionado == this.IndicePersonagemSelecionado)
                {
                    if (cimaFoiPressionado)
                    {
                        this.IndicePaletaSelecionada -= 1;
                    }
                    else
                    {
                        this.IndicePaletaSelecionada += 1;
                    }
                }
            }
            else
            {
                if (this.telaSelecao.SelecaoPersonagemEsquerda.IndicePaletaSelecionada == this.IndicePaletaSelecionada
                    && this.telaSelecao.SelecaoPersonagemEsquerda.IndicePersonagemSelecionado == this.IndicePersonagemSelecionado)
                {
                    if (cimaFoiPressionado)
                    {
                        this.IndicePaletaSelecionada -= 1;
                    }
                    else
                    {
                        this.IndicePaletaSelecionada += 1;
                    }
                }
            }

            // A second wrap is needed because the extra step can leave the range. For example, 2 +
            // 1 = 3 with 3 palettes becomes 0, and 0 − 1 becomes the last index.
            if (this.IndicePaletaSelecionada >= this.DepositoPaletas8Bits.PaletasOriginais.Length)
            {
                this.IndicePaletaSelecionada = 0;
            }
            else if (this.IndicePaletaSelecionada < 0)
            {
                this.IndicePaletaSelecionada = this.DepositoPaletas8Bits.PaletasOriginais.Length - 1;
            }
        }

        #endregion
    }
}
