/*
 * Draws one side's win counter on top of an already begun SpriteBatch: a trophy when that player
 * leads, and the player's win total as centered text. The constructor picks which player is "own"
 * and which is the opponent from the side flag, and mirrors the cell positions for the right side.
 * Draw never calls Begin or End, so the caller must open the batch first.
 */
namespace Zalvovo.TrafMinimal.Telas
{
    using Engine;
    using Engine.Video;
    using Engine.Recursos;
    using Engine.ManuseioAnimacao.SpriteSheets;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Zalvovo.Ecs;

    /// <summary>
    /// Contador de vitórias.
    /// </summary>
    public class ContadorVitorias
    {
        #region Propriedades

        /// <summary>
        /// Horizontal gap from the left edge for the background cell; for the right side it is
        /// measured from the right edge instead.
        /// </summary>
        private const int DistanciaCelulaFundoDoCanto = 218;

        private const int DistanciaCelulaTrofeuDoCanto = 205;

        private readonly Color corTexto = new Color(255, 255, 255);

        private GerenciadorVideoJogo gerenciadorVideoJogo;

        private SpriteBatch spriteBatch;

        /// <summary>
        /// Background cell position; its X is rewritten in the constructor for the right side.
        /// </summary>
        private Vector2 posicaoCelulaFundo = new Vector2(DistanciaCelulaFundoDoCanto, 12);

        private Vector2 posicaoCelulaTrofeu = new Vector2(DistanciaCelulaTrofeuDoCanto, 56);

        /// <summary>
        /// Centers of the win-count text for each side; DrawString uses half the text size as
        /// origin, so these are center points.
        /// </summary>
        private Vector2 posicaoQuatidadeEsquerda = new Vector2(260, 69);

        private Vector2 posicaoQuatidadeDireita = new Vector2(380, 69);

        private bool esquerda;

        private Jogador jogador;

        private Jogador jogadorAdversario;

        private Celula celulaFundo;

        private Celula celulaTrofeu;

        private SpriteFont fonteContadorVitorias;

        #endregion

        #region Construtores

        /// <summary>
        /// Construtor.
        /// </summary>
        /// <param name="esquerda">Contador está à esquerda?</param>
        public ContadorVitorias(bool esquerda)
        {
            this.esquerda = esquerda;
            this.gerenciadorVideoJogo = Servicos.Get<GerenciadorVideoJogo>();
            this.spriteBatch = Servicos.Get<SpriteBatch>();
            GerenciadorRecursos gerenciadorRecursos = Servicos.Get<GerenciadorRecursos>();
            this.fonteContadorVitorias = gerenciadorRecursos.Load<SpriteFont>(@"Conteudo\Fontes\ContadorVitorias");
            ContainerDepositos containerDepositos = Servicos.Get<ContainerDepositos>();
            DepositoSpriteSheets depositoSpriteSheets = containerDepositos.SpriteSheets("Interface");
            this.celulaFundo = depositoSpriteSheets.ObterSpriteSheet("1").ObterCelula("133");
            this.celulaTrofeu = depositoSpriteSheets.ObterSpriteSheet("1").ObterCelula("146");

            GerenciadorJogadores gerenciadorJogadores = SystemsManager.Get<GerenciadorJogadores>();

            // The left counter belongs to player one and the right to player two; the opponent is
            // always the other player, which Draw compares against.
            if (this.esquerda)
            {
                this.jogador = gerenciadorJogadores.JogadorUm;
                this.jogadorAdversario = gerenciadorJogadores.JogadorDois;
            }
            else
            {
                this.jogador = gerenciadorJogadores.JogadorDois;
                this.jogadorAdversario = gerenciadorJogadores.JogadorUm;
                // Mirrors the left-side gap: X = native width − cell width − gap, so the cell's
                // right edge sits the same distance from the right border. For instance, a width
                // of 640 and a 100-wide cell give 640 − 100 − 218 = 322.
                this.posicaoCelulaFundo.X = this.gerenciadorVideoJogo.LarguraResolucaoNativa - this.celulaFundo.Superficie.Width - ContadorVitorias.DistanciaCelulaFundoDoCanto;
                this.posicaoCelulaTrofeu.X = this.gerenciadorVideoJogo.LarguraResolucaoNativa - this.celulaTrofeu.Superficie.Width - ContadorVitorias.DistanciaCelulaTrofeuDoCanto;
            }
        }

        #endregion

        #region Métodos públicos

        /// <summary>
        /// Draw do contador de vitórias.
        /// </summary>
        public void Draw()
        {
            // The trophy shows only when this player is strictly ahead; on a tie neither counter
            // shows it.
            if (this.jogador.TotalVitorias > this.jogadorAdversario.TotalVitorias)
            {
                this.spriteBatch.Draw(this.celulaTrofeu.SpriteSheet.Textura, this.posicaoCelulaTrofeu, this.celulaTrofeu.Superficie, Color.White);
            }

            // The "00" format pads to two digits: 7 becomes "07", while 123 stays "123".
            string contador = this.jogador.TotalVitorias.ToString("00");
            Vector2 tamanho = this.fonteContadorVitorias.MeasureString(contador);

            // The origin is half the measured size, so the string is centered on the chosen point
            // whatever its width.
            this.spriteBatch.DrawString(
                this.fonteContadorVitorias,
                contador,
                this.esquerda ? this.posicaoQuatidadeEsquerda : this.posicaoQuatidadeDireita,
                this.corTexto,
                0,
                new Vector2(tamanho.X / 2, tamanho.Y / 2),
                1,
                SpriteEffects.None,
                0);
        }

        #endregion    
    }
}
