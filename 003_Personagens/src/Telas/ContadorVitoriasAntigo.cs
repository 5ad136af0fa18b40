/*
 * ContadorVitoriasAntigo draws one player's win counter on the fight screen: a background cell, a
 * trophy when that player has more wins than the opponent, and the count as two or more digits
 * centred on a fixed point. The constructor chooses the side. The left side uses player one, and
 * the right side uses player two with the cells' X positions mirrored from the right edge of the
 * native resolution.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;
using Zalvovo.Engine.Recursos;
using Zalvovo.Engine.Video;
using Zalvovo.TrafMinimal.New;
using Zalvovo.Ecs;

namespace Zalvovo.TrafMinimal.Telas
{
    public class ContadorVitoriasAntigo
    {
        /// <summary>
        /// Horizontal distances of the cells from the screen edge; their Y values stay fixed at 12
        /// and 20.
        /// </summary>
        private const int DistanciaCelulaFundoDoCanto = 218;
        private const int DistanciaCelulaTrofeuDoCanto = 174;

        private readonly GerenciadorVideoJogo gerenciadorVideoJogo;
        private readonly SpriteBatch spriteBatch;
        private readonly bool esquerda;
        private readonly Jogador jogador;
        private readonly Jogador jogadorAdversario;

        private Celula celulaFundo;
        private Celula celulaTrofeu;
        private SpriteFont fonteContadorVitorias;

        private Vector2 posicaoCelulaFundo = new Vector2(DistanciaCelulaFundoDoCanto, 12);
        private Vector2 posicaoCelulaTrofeu = new Vector2(DistanciaCelulaTrofeuDoCanto, 20);
        private readonly Color corTexto = new Color(240, 240, 45);
        private readonly Vector2 posicaoQuatidadeEsquerda = new Vector2(240, 39);
        private readonly Vector2 posicaoQuatidadeDireita = new Vector2(400, 39);

        public ContadorVitoriasAntigo(bool esquerda)
        {
            this.esquerda = esquerda;
            gerenciadorVideoJogo = Servicos.Get<GerenciadorVideoJogo>();
            spriteBatch = Servicos.Get<SpriteBatch>();

            var gerenciadorRecursos = Servicos.Get<GerenciadorRecursos>();
            fonteContadorVitorias = gerenciadorRecursos.Load<SpriteFont>(@"Conteudo\Fontes\ContadorVitorias");

            var depositos = Servicos.Get<ContainerDepositos>();
            var depositoSpriteSheets = depositos.SpriteSheets("Interface");
            celulaFundo = depositoSpriteSheets.ObterSpriteSheet("1").ObterCelula("133");
            celulaTrofeu = depositoSpriteSheets.ObterSpriteSheet("1").ObterCelula("132");

            var gerenciadorJogadores = SystemsManager.Get<GerenciadorJogadores>();
            if (esquerda)
            {
                jogador = gerenciadorJogadores.JogadorUm;
                jogadorAdversario = gerenciadorJogadores.JogadorDois;
            }
            else
            {
                jogador = gerenciadorJogadores.JogadorDois;
                jogadorAdversario = gerenciadorJogadores.JogadorUm;
                // Mirroring uses width minus cell width minus distance: with a width of 640 and a
                // 40-wide cell, X = 640-40-218 = 382.
                posicaoCelulaFundo.X = gerenciadorVideoJogo.LarguraResolucaoNativa - celulaFundo.Superficie.Width - DistanciaCelulaFundoDoCanto;
                posicaoCelulaTrofeu.X = gerenciadorVideoJogo.LarguraResolucaoNativa - celulaTrofeu.Superficie.Width - DistanciaCelulaTrofeuDoCanto;
            }
        }

        public void Draw()
        {
            // The trophy is drawn only when this player is strictly ahead, so ties show none, and
            // it is drawn before the background.
            if (jogador.TotalVitorias > jogadorAdversario.TotalVitorias)
            {
                spriteBatch.Draw(celulaTrofeu.SpriteSheet.Textura, posicaoCelulaTrofeu, celulaTrofeu.Superficie, Color.White);
            }

            spriteBatch.Draw(celulaFundo.SpriteSheet.Textura, posicaoCelulaFundo, celulaFundo.Superficie, Color.White);
            // The "00" format pads to at least two digits: 7 becomes "07" and 123 stays "123".
            string texto = jogador.TotalVitorias.ToString("00");
            var tamanhoTexto = fonteContadorVitorias.MeasureString(texto);
            // Using half the measured size as origin centres the text on the side's position.
            spriteBatch.DrawString(fonteContadorVitorias, texto, esquerda ? posicaoQuatidadeEsquerda : posicaoQuatidadeDireita, corTexto, 0, new Vector2(tamanhoTexto.X/2, tamanhoTexto.Y/2), 1, SpriteEffects.None, 0);
        }
    }
}
