/*
 * A HUD meter for one side that shows a character's gana as up to four bars, each holding 0–100.
 * The gain and spend handlers that Reiniciar subscribes fill or drain the bars in list order and
 * keep whatever doesn't fit in ganaExcedente. Update then slides the row toward the side's base
 * position, appends at most one new bar fed from the surplus, drops dead bars and switches the
 * Maximum text on or off. Draw renders the label, the bars and the Maximum text until its
 * animation ends.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.Engine.ManuseioAnimacao.Paletas;
using Zalvovo.Engine.Video;

#endregion

namespace Zalvovo.TrafMinimal.Telas.Hud
{
    public class Gana
    {
        /// <summary>
        /// This is the cap on list length, which both the construction step and the all-full check
        /// rely on.
        /// </summary>
        private const int QuantidadeMaximaBarras = 4;
        private const int LarguraTextoGana = 26;
        /// <summary>
        /// This is the horizontal step between neighbouring bars. It is added on the left side and
        /// subtracted on the right side.
        /// </summary>
        private const int LarguraBarra = 44;
        private const int LarguraTextoMaximum = 117;
        private readonly Renderizador2D renderizador2D;
        private readonly GerenciadorVideoJogo gerenciadorVideoJogo;
        private readonly Sprite spriteTextoGana;
        /// <summary>
        /// The text positions below are for the left side. Draw mirrors them against the screen
        /// width for the right side.
        /// </summary>
        private readonly Vector2 posicaoTextoGana = new Vector2(59, 248);
        private readonly Vector2 posicaoBaseBarrasEsquerda = new Vector2(59, 257);
        /// <summary>
        /// Bars on the right use their own fixed base instead of a mirrored one.
        /// </summary>
        private readonly Vector2 posicaoBaseBarrasDireita = new Vector2(581, 257);
        private readonly Vector2 posicaoTextoMaximum = new Vector2(90, 255);
        private readonly Sprite spriteTextoMaximum;
        private readonly bool esquerda;
        private readonly List<BarraGana> barrasGana = new List<BarraGana>();
        private Personagem personagem;
        /// <summary>
        /// This remembers whether the meter was full on the last Update, so the Maximum animations
        /// start only when that changes.
        /// </summary>
        private bool todasBarrasCheias;
        /// <summary>
        /// This holds gain received while no bar could absorb it, and it becomes the fill of the
        /// next bar built. Spending that the bars can't cover is also subtracted here.
        /// </summary>
        private int ganaExcedente;
        
        public Gana(bool esquerda)
        {
            this.esquerda = esquerda;
            this.renderizador2D = Servicos.Get<Renderizador2D>();
            this.gerenciadorVideoJogo = Servicos.Get<GerenciadorVideoJogo>();
            var containerDepositos = Servicos.Get<ContainerDepositos>();
            var spritesheets = containerDepositos.SpriteSheets("Interface");
            var animacoes = containerDepositos.Animacoes("Interface");
            this.spriteTextoGana = new Sprite(spritesheets, animacoes, new DepositoPaletas8Bits(string.Empty, string.Empty));
            this.spriteTextoMaximum = new Sprite(spritesheets, animacoes, new DepositoPaletas8Bits(string.Empty, string.Empty));
            // Only the label's animation is chosen here. The Maximum sprite gets an animation only
            // when Update detects a change in fullness.
            this.spriteTextoGana.ControladorAnimacoes.TrocarAnimacao(esquerda ? "GanaPlayer01" : "GanaPlayer02", false, 1);
        }

        /// <summary>
        /// This swaps the watched character. It unsubscribes from the previous character, clears
        /// the bars and the surplus, and then subscribes to the new one. Passing null fails on the
        /// first subscription.
        /// </summary>
        public void Reiniciar(Personagem personagem)
        {
            if (this.personagem != null)
            {
                this.personagem.GanhouGana -= this.PersonagemGanhouGana;
                this.personagem.GastouGana -= this.PersonagemGastouGana;
            }

            this.barrasGana.Clear();
            this.ganaExcedente = 0;
            personagem.GanhouGana += this.PersonagemGanhouGana;
            personagem.GastouGana += this.PersonagemGastouGana;
            this.personagem = personagem;
        }
        
        public void Update(long frameJogo)
        {
            this.spriteTextoGana.Update();
            this.spriteTextoMaximum.Update();
            // The order matters. The row is shifted before a new bar is placed next to the last
            // one. Dead bars are removed only after construction, so during this frame they still
            // count toward the four-bar limit.
            this.DeslocarBarras();
            this.ConstruirBarrasFaltando();
            this.RemoverBarrasMortas();

            // The meter counts as full only with exactly four bars, each at 100.
            var todasBarrasEstaoCheias = this.barrasGana.Count == QuantidadeMaximaBarras;
            foreach (var barraGana in this.barrasGana)
            {
                barraGana.Update(frameJogo);
                if (barraGana.Porcentagem != 100)
                {
                    todasBarrasEstaoCheias = false;
                }
            }

            if (this.todasBarrasCheias)
            {
                if (!todasBarrasEstaoCheias)
                {
                    this.spriteTextoMaximum.ControladorAnimacoes.TrocarAnimacao("GanaMaximumSome", false, 1);
                    this.todasBarrasCheias = false;
                }
            }
            else if (todasBarrasEstaoCheias)
            {
                this.spriteTextoMaximum.ControladorAnimacoes.TrocarAnimacao("GanaMaximum", false, 1);
                this.todasBarrasCheias = true;
            }
        }
        
        private void RemoverBarrasMortas()
        {
            // The loop walks backwards so that RemoveAt never shifts an index that has not been
            // checked yet.
            for (var i = this.barrasGana.Count - 1; i >= 0; i--)
            {
                var barraGana = this.barrasGana[i];
                if (barraGana.Estado == EstadoBarraGana.Morta)
                {
                    this.barrasGana.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// This slides the whole row at most 5 units per frame until the first bar sits on the base
        /// position. For example, on the left with the first bar at X 103 (a distance of 44), the
        /// row moves 5 per frame for eight frames and then 4, landing exactly on 59.
        /// </summary>
        private void DeslocarBarras()
        {
            if (this.barrasGana.Count == 0)
            {
                return;
            }

            var primeiraBarra = this.barrasGana.First();
            if (this.esquerda)
            {
                // The equality test compares the whole vector, so X and Y must both match the base
                // before the sliding stops.
                if (primeiraBarra.Posicao == this.posicaoBaseBarrasEsquerda)
                {
                    return;
                }
            }
            else
            {
                if (primeiraBarra.Posicao == this.posicaoBaseBarrasDireita)
                {
                    return;
                }
            }

            var xDeslocar = this.esquerda 
                ? Math.Min(primeiraBarra.Posicao.X - this.posicaoBaseBarrasEsquerda.X, 5f) 
                : Math.Max(primeiraBarra.Posicao.X - this.posicaoBaseBarrasDireita.X, -5f);
            
            foreach (var barraGana in this.barrasGana)
            {
                barraGana.Posicao = new Vector2(barraGana.Posicao.X - xDeslocar, barraGana.Posicao.Y);
            }
        }

        /// <summary>
        /// Adds at most one bar per frame, and none while the last bar is still Surgindo. The new
        /// bar is placed one bar width past the last bar, or at the base when the list is empty.
        /// Its fill is taken from the surplus, capped at 100. For example, a surplus of 130 gives a
        /// bar at 100 and leaves 30, which goes into the next bar built.
        /// </summary>
        private void ConstruirBarrasFaltando()
        {
            if (this.barrasGana.Count >= QuantidadeMaximaBarras)
            {
                return;
            }

            var ultimaBarra = this.barrasGana.LastOrDefault();
            if (ultimaBarra != null && ultimaBarra.Estado == EstadoBarraGana.Surgindo)
            {
                return;
            }

            Vector2 posicaoInicio;
            if (this.esquerda)
            {
                posicaoInicio = ultimaBarra == null
                    ? this.posicaoBaseBarrasEsquerda
                    : new Vector2(ultimaBarra.Posicao.X + LarguraBarra, ultimaBarra.Posicao.Y);
            }
            else
            {
                posicaoInicio = ultimaBarra == null
                    ? this.posicaoBaseBarrasDireita
                    : new Vector2(ultimaBarra.Posicao.X - LarguraBarra, ultimaBarra.Posicao.Y);
            }

            var porcentagemBarra = Math.Min(100, this.ganaExcedente);
            this.barrasGana.Add(new BarraGana(posicaoInicio, this, this.esquerda) { Porcentagem = porcentagemBarra});
            this.ganaExcedente -= porcentagemBarra;
        }
        
        /// <summary>
        /// Returns the bar before the given one, or null for the first bar. A bar not in the list
        /// makes IndexOf return -1, and reading index -2 then throws.
        /// </summary>
        public BarraGana BarraGanaAnteriorAEsta(BarraGana barraGana)
        {
            int indice = this.barrasGana.IndexOf(barraGana);
            if (indice == 0)
            {
                return null;
            }

            return this.barrasGana[indice - 1];
        }

        /// <summary>
        /// Drains bars from the front of the list, skipping bars that are Gastando or Morta. For
        /// example, bars at 100, 100 and 40 with a spend of 150 end at 0, 50 and 40. Any amount the
        /// bars can't cover is taken from the surplus.
        /// </summary>
        private void PersonagemGastouGana(object sender, QuantidadeGanaArgs e)
        {
            var quantidadeRestante = e.Quantidade;
            foreach (var barraGana in this.barrasGana)
            {
                var estado = barraGana.Estado;
                if (estado == EstadoBarraGana.Gastando || estado == EstadoBarraGana.Morta)
                {
                    continue;
                }
                
                var quantidadeUsada = Math.Min(quantidadeRestante, barraGana.Porcentagem);
                barraGana.Porcentagem -= quantidadeUsada;
                quantidadeRestante -= quantidadeUsada;
                if (quantidadeRestante == 0)
                {
                    break;
                }
            }
            
            if (quantidadeRestante > 0)
            {
                this.ganaExcedente -= quantidadeRestante;
            }
        }

        /// <summary>
        /// Fills bars from the front of the list, skipping bars that are Completa, Gastando or
        /// Morta. For example, a bar at 60 receiving 70 rises to 100, and the remaining 30 goes to
        /// the surplus. That surplus becomes a new bar only through ConstruirBarrasFaltando.
        /// </summary>
        private void PersonagemGanhouGana(object sender, QuantidadeGanaArgs e)
        {            
            var quantidadeRestante = e.Quantidade;
            foreach (var barraGana in this.barrasGana)
            {
                var estado = barraGana.Estado;
                if (estado == EstadoBarraGana.Completa ||
                    estado == EstadoBarraGana.Gastando || 
                    estado == EstadoBarraGana.Morta)
                {
                    continue;
                }

                var quantidadeFaltando = 100 - barraGana.Porcentagem;
                var quantidadeUsada = Math.Min(quantidadeFaltando, quantidadeRestante);
                barraGana.Porcentagem += quantidadeUsada;
                quantidadeRestante -= quantidadeUsada;

                if (quantidadeRestante == 0)
                {
                    break;
                }
            }

            if (quantidadeRestante > 0)
            {
                this.ganaExcedente += quantidadeRestante;
            }
        }
        
        public void Draw()
        {
            // The cell to draw is the keyframe of the middle plane's first layer at the label's
            // current frame.
            var quadroChaveAnimacao = (QuadroChaveAnimacao)this.spriteTextoGana.ControladorAnimacoes.AnimacaoAtual.PlanoMeio.Camadas.First().QuadroChavePorFrame(this.spriteTextoGana.ControladorAnimacoes.FrameAtual);
            // On the right side, X is the native width minus the label width minus 59, which
            // mirrors the left position.
            var posicaoFinal = this.esquerda ? this.posicaoTextoGana : new Vector2(this.gerenciadorVideoJogo.LarguraResolucaoNativa - LarguraTextoGana - this.posicaoTextoGana.X, this.posicaoTextoGana.Y);
            this.renderizador2D.DesenharSprite(quadroChaveAnimacao.Celula.SpriteSheet.Textura, quadroChaveAnimacao.Celula.Superficie, quadroChaveAnimacao.OrigemFinal, 1f, 0f, quadroChaveAnimacao.TipoEspelhamento, quadroChaveAnimacao.TipoRotacao, posicaoFinal, true, Color.White);
            foreach (var barraGana in this.barrasGana)
            {
                barraGana.Draw();
            }
            
            // Once the Maximum animation has ended, the text is no longer drawn.
            if (this.spriteTextoMaximum.ControladorAnimacoes.AnimacaoEncerrada)
            {
                return;
            }

            quadroChaveAnimacao = (QuadroChaveAnimacao)this.spriteTextoMaximum.ControladorAnimacoes.AnimacaoAtual.PlanoMeio.Camadas.First().QuadroChavePorFrame(this.spriteTextoMaximum.ControladorAnimacoes.FrameAtual);
            posicaoFinal = this.esquerda ? this.posicaoTextoMaximum : new Vector2(this.gerenciadorVideoJogo.LarguraResolucaoNativa - LarguraTextoMaximum - this.posicaoTextoMaximum.X, this.posicaoTextoMaximum.Y);
            this.renderizador2D.DesenharSprite(quadroChaveAnimacao.Celula.SpriteSheet.Textura, quadroChaveAnimacao.Celula.Superficie, quadroChaveAnimacao.OrigemFinal, 1f, 0f, quadroChaveAnimacao.TipoEspelhamento, quadroChaveAnimacao.TipoRotacao, posicaoFinal, true, Color.White);
        }
    }
}
