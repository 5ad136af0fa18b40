/*
 * Draws the two round markers for one side of the HUD: one won cell per victory of that side's
 * player first, then empty cells for the remaining slots. Markers start 14 pixels from x 320 and
 * step 13 pixels outward at y 72, leftward for the left side and rightward for the right side.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;
using Zalvovo.Engine.Video;

namespace Zalvovo.TrafMinimal.Telas.Hud
{
    public class IndicadorRounds
    {
        const string IdCelulaRoundNulo = "26";
        const string IdCelulaRoundVencido = "27";
        const int DistanciaDoMeioDaTela = 14;
        const int DistanciaEntreRounds = 13;
        const int Altura = 72;

        private readonly TelaLuta telaLuta;
        private readonly Renderizador2D renderizador2D;
        private readonly Celula celulaRoundNulo;
        private readonly Celula celulaRoundVencido;
        private readonly bool esquerda;

        public IndicadorRounds(bool esquerda)
        {
            this.esquerda = esquerda;
            telaLuta = Servicos.Get<TelaLuta>();
            renderizador2D = Servicos.Get<Renderizador2D>();

            var containerDepositos = Servicos.Get<ContainerDepositos>();
            DepositoSpriteSheets depositoSpriteSheets = containerDepositos.SpriteSheets("Interface");
            celulaRoundNulo = depositoSpriteSheets.ObterSpriteSheet("2").ObterCelula(IdCelulaRoundNulo);
            celulaRoundVencido = depositoSpriteSheets.ObterSpriteSheet("2").ObterCelula(IdCelulaRoundVencido);
        }

        public void Draw()
        {
            // With more than two victories the second loop runs zero times, and a won marker is
            // still drawn for every victory.
            int vitorias = esquerda ? telaLuta.VitoriasUm : telaLuta.VitoriasDois;
            int distanciaDoMeioDaTela = esquerda ? -DistanciaDoMeioDaTela : DistanciaDoMeioDaTela;
            int distanciaaEntreRounds = esquerda ? -DistanciaEntreRounds : DistanciaEntreRounds;
            int roundsDesenhados = 0;

            for (int i = 0; i < vitorias; i++)
            {
                DesenharRound(distanciaDoMeioDaTela, distanciaaEntreRounds, roundsDesenhados, celulaRoundVencido);
                roundsDesenhados++;
            }

            for (int i = 0; i < 2 - vitorias; i++)
            {
                DesenharRound(distanciaDoMeioDaTela, distanciaaEntreRounds, roundsDesenhados, celulaRoundNulo);
                roundsDesenhados++;
            }
        }

        /// <summary>
        /// Example on the left side: the first marker sits at 320 − 14 = 306 and the second at 306
        /// − 13 = 293; on the right side they sit at 334 and 347. The esquerda flag is passed to
        /// the renderer along with the position.
        /// </summary>
        private void DesenharRound(int distanciaDoMeioDaTela, int distanciaaEntreRounds, int roundsDesenhados, Celula celula)
        {
            renderizador2D.DesenharSprite(celula.SpriteSheet.Textura, celula.Superficie, celula.OrigemPadrao, 1, 0, SpriteEffects.None, TipoRotacao.Nula, new Vector2(320 + distanciaDoMeioDaTela + distanciaaEntreRounds * roundsDesenhados, Altura), esquerda, Color.White);
        }
    }
}
