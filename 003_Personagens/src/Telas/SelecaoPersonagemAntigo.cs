/*
 * Handles one side of the character selection screen: the left instance reads player one's
 * controls and the right one reads player two's. While the choice is not locked and editing is
 * allowed, each update cycles the character and palette, locks the choice on Traf and plays that
 * character's sound. Through TelaSelecao, a palette step moves past the other side's pick when
 * both sides show the same character and palette. Draw renders the name, background and
 * instructions, then the portrait recoloured by the chosen palette, and dims the background once
 * the choice is locked.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.Paletas;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;
using Zalvovo.Engine.ManuseioEntrada.Controles;
using Zalvovo.Engine.Recursos;
using Zalvovo.Engine.Video;

namespace Zalvovo.TrafMinimal.Telas
{
    public class SelecaoPersonagemAntigo
    {
        #region Campos
        private const int DistanciaNomePersonagemDoCanto = 49;
        private const int DistanciaCelulaFundoDoCanto = 49;
        private readonly GerenciadorVideoJogo gerenciadorVideoJogo;
        private readonly SpriteBatch spriteBatch;
        private readonly Effect aplicaPaleta;
        private readonly Renderizador2D renderizador2D;
        private readonly TelaSelecao telaSelecao;
        private readonly ContainerDepositos containerDepositos;
        private readonly bool esquerda;
        private readonly ControleJogador controleJogador;
        private readonly SpriteFont fonteNomePersonagem;
        private readonly Color corTexto = new Color(57, 77, 0);
        private readonly Vector2 posicaoNomePersonagem = new Vector2(DistanciaNomePersonagemDoCanto, 20);
        private readonly Vector2 posicaoCelulaFundo = new Vector2(DistanciaNomePersonagemDoCanto, 66);
        /// <summary>
        /// Set in the constructor: the instructions are centred horizontally, and the portrait is
        /// anchored at a corner of the background cell.
        /// </summary>
        private readonly Vector2 posicaoInstrucoes;
        private readonly Vector2 posicaoCelulaPersonagem;
        private readonly Celula celulaFundo;
        private readonly Celula celulaInstrucoes;
        #endregion

        #region Propriedades
        /// <summary>
        /// Once this is true, Update returns at once and Draw adds the dimming rectangle.
        /// </summary>
        public bool Selecionado { get; set; }
        public int IndicePersonagemSelecionado { get; set; }
        public int IndicePaletaSelecionada { get; private set; }
        /// <summary>
        /// These lookups run on every access, so they always follow the current
        /// IndicePersonagemSelecionado.
        /// </summary>
        private string NomePersonagem => FabricaPersonagens.DescricoesPersonagens[IndicePersonagemSelecionado].NomeCompleto;
        private string CodigoPersonagem => FabricaPersonagens.DescricoesPersonagens[IndicePersonagemSelecionado].Codigo;
        private Celula CelulaPersonagem => containerDepositos.SpriteSheets(CodigoPersonagem).ObterSpriteSheet("interface").ObterCelula("selecao");
        private DepositoPaletas8Bits DepositoPaletas8Bits => containerDepositos.Paletas8Bits(CodigoPersonagem);
        #endregion

        public SelecaoPersonagemAntigo(bool esquerda)
        {
            this.esquerda = esquerda;
            gerenciadorVideoJogo = Servicos.Get<GerenciadorVideoJogo>();
            spriteBatch = Servicos.Get<SpriteBatch>();
            aplicaPaleta = Servicos.Get<Effect>();
            renderizador2D = Servicos.Get<Renderizador2D>();
            telaSelecao = Servicos.Get<TelaSelecao>();
            containerDepositos = Servicos.Get<ContainerDepositos>();
            GerenciadorRecursos gerenciadorRecursos = Servicos.Get<GerenciadorRecursos>();
            fonteNomePersonagem = gerenciadorRecursos.Load<SpriteFont>("Conteudo\\Fontes\\NomePersonagem");
            DepositoSpriteSheets depositoSpriteSheets = containerDepositos.SpriteSheets("Interface");
            string idCelulaFundo = esquerda ? "135" : "136";
            celulaFundo = depositoSpriteSheets.ObterSpriteSheet("1").ObterCelula(idCelulaFundo);
            celulaInstrucoes = depositoSpriteSheets.ObterSpriteSheet("1").ObterCelula("138");
            // Centre of the native width in pixel coordinates: for a width of 640 it is 319.5, and
            // a 200-pixel instructions cell then starts at 219.5.
            float centro = (gerenciadorVideoJogo.LarguraResolucaoNativa - 1) / 2f;
            posicaoInstrucoes = new Vector2(centro - celulaInstrucoes.Superficie.Width / 2f, 342);
            // On the left, the portrait point is the bottom-right pixel of the background cell (49
            // plus width minus 1, and 66 plus height minus 1). On the right, it is a point 49
            // pixels in from the right screen edge on the same row. Draw places the cell's default
            // origin on this point.
            posicaoCelulaPersonagem = esquerda ? new Vector2(DistanciaNomePersonagemDoCanto + celulaFundo.Superficie.Width - 1, posicaoCelulaFundo.Y + celulaFundo.Superficie.Height - 1) : new Vector2(gerenciadorVideoJogo.LarguraResolucaoNativa - DistanciaNomePersonagemDoCanto - 1, posicaoCelulaFundo.Y + celulaFundo.Superficie.Height - 1);
            IndicePersonagemSelecionado = 0;
            IndicePaletaSelecionada = 0;
            // The left side is player one and the right side is player two.
            IndiceJogador indiceJogador = esquerda ? IndiceJogador.Um : IndiceJogador.Dois;
            controleJogador = SystemsManager.Get<GerenciadorJogadores>().PorIndice(indiceJogador).GerenciadorControleJogador.ControleJogador;

            // The right side mirrors the left layout, pushing the background and the name against
            // the right edge, 49 pixels in; the name width is measured for the character chosen at
            // construction, index 0.
            if (!esquerda)
            {
                posicaoCelulaFundo.X = gerenciadorVideoJogo.LarguraResolucaoNativa - celulaFundo.Superficie.Width - DistanciaCelulaFundoDoCanto;
                float larguraNomeJogador = fonteNomePersonagem.MeasureString(NomePersonagem).X;
                posicaoNomePersonagem.X = gerenciadorVideoJogo.LarguraResolucaoNativa - larguraNomeJogador - DistanciaNomePersonagemDoCanto;
            }
        }

        #region Métodos
        public void Update(long frameJogo, bool podeEditar)
        {
            // A locked choice or a false editing flag freezes both the character and the palette.
            if (Selecionado || !podeEditar)
                return;
            // Character changes run first, so the palette check below compares against the newly
            // chosen character.
            TrocarPersonagem();
            TrocarPaleta();
            if (controleJogador.ComandosForamPressionadosAgora(Comando.Traf))
            {
                Selecionado = true;
                string id;
                // Index 0 plays Lucy, index 1 plays Lourenco and any other index plays Cristiano.
                switch (IndicePersonagemSelecionado)
                {
                    case 0:
                        id = "Lucy";
                        break;
                    case 1:
                        id = "Lourenco";
                        break;
                    default:
                        id = "Cristiano";
                        break;
                }
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom(id).Play();
            }
        }

        private void TrocarPersonagem()
        {
            if (controleJogador.ComandosForamPressionadosAgora(Comando.Frente))
            {
                IndicePersonagemSelecionado++;
                // Wrapping past the last character resets the palette to 0; an ordinary step keeps
                // the current palette index.
                if (IndicePersonagemSelecionado >= FabricaPersonagens.DescricoesPersonagens.Count)
                {
                    IndicePersonagemSelecionado = 0;
                    IndicePaletaSelecionada = 0;
                }
            }
            else if (controleJogador.ComandosForamPressionadosAgora(Comando.Tras))
            {
                IndicePersonagemSelecionado--;
                if (IndicePersonagemSelecionado < 0)
                {
                    // Stepping back below 0 works the same way: the last character is chosen and
                    // the palette resets to 0.
                    IndicePersonagemSelecionado = FabricaPersonagens.DescricoesPersonagens.Count - 1;
                    IndicePaletaSelecionada = 0;
                }
            }
        }

        private void TrocarPaleta()
        {
            // Records the direction of the press so that a clash is skipped in that direction;
            // when there is no press, the skip goes upward.
            bool foiParaBaixo = false;
            if (controleJogador.ComandosForamPressionadosAgora(Comando.Cima))
            {
                IndicePaletaSelecionada++;
                if (IndicePaletaSelecionada >= DepositoPaletas8Bits.PaletasOriginais.Length)
                {
                    IndicePaletaSelecionada = 0;
                }
            }
            else if (controleJogador.ComandosForamPressionadosAgora(Comando.Baixo))
            {
                foiParaBaixo = true;
                IndicePaletaSelecionada--;
                if (IndicePaletaSelecionada < 0)
                {
                    IndicePaletaSelecionada = DepositoPaletas8Bits.PaletasOriginais.Length - 1;
                }
            }

            if (esquerda)
            {
                // If the right side already shows this character and palette, the index moves one
                // more step: with the right side on palette 1, a left press of Cima from 0 gives 1
                // and then 2.
                if (telaSelecao.SelecaoPersonagemDireita.IndicePaletaSelecionada == IndicePaletaSelecionada
                    && telaSelecao.SelecaoPersonagemDireita.IndicePersonagemSelecionado == IndicePersonagemSelecionado)
                {
                    if (foiParaBaixo)
                        IndicePaletaSelecionada--;
                    else
                        IndicePaletaSelecionada++;
                }
            }
            else
            {
                // The same check, made against the left side's pick.
                if (telaSelecao.SelecaoPersonagemEsquerda.IndicePaletaSelecionada == IndicePaletaSelecionada
                    && telaSelecao.SelecaoPersonagemEsquerda.IndicePersonagemSelecionado == IndicePersonagemSelecionado)
                {
                    if (foiParaBaixo)
                        IndicePaletaSelecionada--;
                    else
                        IndicePaletaSelecionada++;
                }
            }

            // The extra step can leave the range again, so the index is wrapped a second time:
            // with 4 palettes, an index pushed to 4 becomes 0 and -1 becomes 3.
            if (IndicePaletaSelecionada >= DepositoPaletas8Bits.PaletasOriginais.Length)
            {
                IndicePaletaSelecionada = 0;
                return;
            }

            if (IndicePaletaSelecionada < 0)
                IndicePaletaSelecionada = DepositoPaletas8Bits.PaletasOriginais.Length - 1;
        }

        public void Draw(long frameJogo)
        {
            Matrix matriz = gerenciadorVideoJogo.MatrizProjecao;
            // First batch: the name, background and instructions, drawn with default settings.
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, matriz);
            spriteBatch.DrawString(fonteNomePersonagem, NomePersonagem, posicaoNomePersonagem, corTexto);
            spriteBatch.Draw(celulaFundo.SpriteSheet.Textura, posicaoCelulaFundo, celulaFundo.Superficie, Color.White);
            spriteBatch.Draw(celulaInstrucoes.SpriteSheet.Textura, posicaoInstrucoes, celulaInstrucoes.Superficie, Color.White);
            spriteBatch.End();

            // Immediate mode sends each Draw at once, so the palette shader pass applied just
            // before it is in effect for the portrait.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, null, null, null, null, matriz);
            Paleta8Bits paleta = DepositoPaletas8Bits.PaletasOriginais[IndicePaletaSelecionada];
            // The palette texture is chosen by side, matching the right-hand portrait being
            // flipped horizontally.
            aplicaPaleta.Parameters["PaletaAtual"].SetValue(esquerda ? paleta.TexturaViradaParaEsquerda : paleta.TexturaViradaParaDireita);
            aplicaPaleta.Techniques[0].Passes[0].Apply();
            spriteBatch.Draw(CelulaPersonagem.SpriteSheet.Textura, posicaoCelulaPersonagem,
                CelulaPersonagem.Superficie,
                Color.White, 0, CelulaPersonagem.OrigemPadrao,
                1,
                esquerda ? SpriteEffects.None : SpriteEffects.FlipHorizontally,
                0);
            spriteBatch.End();

            if (Selecionado)
            {
                // A black rectangle at alpha 100 of 255, drawn over the background cell, darkens
                // it to mark the locked choice.
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, matriz);
                renderizador2D.DesenharRetangulo(
                new Rectangle((int)posicaoCelulaFundo.X, (int)posicaoCelulaFundo.Y, celulaFundo.Superficie.Width, celulaFundo.Superficie.Height), new Color(0, 0, 0, 100), true);
                spriteBatch.End();
            }
        }
        #endregion
    }
}
