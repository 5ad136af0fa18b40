/*
 * Title screen. Initialize fetches the shared services and builds a centered logo sprite and three
 * text lines. Update switches to the selection screen with music track 0 on Enter, Space or either
 * player's Start, or to the configuration screen on C. Draw fills the screen white and draws the
 * logo and texts in one batch with the projection matrix.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.Engine.Video;
using Zalvovo.Engine.ManuseioEntrada.Dispositivos;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Telas
{
    public class TelaTitulo : Tela
    {
        /// <summary>
        /// White background, all three channels at 255.
        /// </summary>
        private readonly Microsoft.Xna.Framework.Color corFundo = new Microsoft.Xna.Framework.Color(byte.MaxValue, byte.MaxValue, byte.MaxValue);
        /// <summary>
        /// Colour shared by both instruction lines.
        /// </summary>
        private readonly Microsoft.Xna.Framework.Color corAperteEspaco = new Microsoft.Xna.Framework.Color(57, 77, 0);
        private readonly Microsoft.Xna.Framework.Color corTitulo = new Microsoft.Xna.Framework.Color(0, 51, 102);

        private GerenciadorTelas gerenciadorTelas;
        private SpriteBatch spriteBatch;
        private GerenciadorVideoJogo gerenciadorVideoJogo;
        private Renderizador2D renderizador2D;
        private GerenciadorDispositivosEntrada gerenciadorDispositivosEntrada;
        private GerenciadorJogadores gerenciadorJogadores;
        private TocadorMusicas tocadorMusicas;

        private Texto textoTitulo;
        private Texto textoAperteEspaco;
        private Texto textoAperteC;
        private SpriteEstatico spriteTitulo;
        /// <summary>
        /// Not read or written anywhere here.
        /// </summary>
        private bool piscando;

        public override string Id => nameof(TelaTitulo);

        /// <summary>
        /// Update and Draw use these fields, so they are null until this has run.
        /// </summary>
        public override void Initialize()
        {
            gerenciadorTelas = Ecs.SystemsManager.Get<GerenciadorTelas>();
            spriteBatch = Servicos.Get<SpriteBatch>();
            gerenciadorVideoJogo = Servicos.Get<GerenciadorVideoJogo>();
            gerenciadorDispositivosEntrada = Ecs.SystemsManager.Get<GerenciadorDispositivosEntrada>();
            renderizador2D = Servicos.Get<Renderizador2D>();
            gerenciadorJogadores = Ecs.SystemsManager.Get<GerenciadorJogadores>();
            tocadorMusicas = Servicos.Get<TocadorMusicas>();

            spriteTitulo = new SpriteEstatico("Interface", "1", "108");
            // The logo's top-left is the screen center minus half its surface. For example, a
            // center at (320, 180) with a 200x100 surface gives (220, 130).
            spriteTitulo.Posicao = new Vector2(gerenciadorVideoJogo.CentroTela.X - spriteTitulo.Celula.Superficie.Width / 2f,
                gerenciadorVideoJogo.CentroTela.Y - spriteTitulo.Celula.Superficie.Height / 2f);

            // The texts share the horizontal center and sit at fixed heights of 328, 352 and 368.
            // PosicaoOrigem.Centro places each one by its center.
            textoTitulo = new Texto("Titulo", PosicaoOrigem.Centro,
                new Vector2(gerenciadorVideoJogo.CentroTela.X, 328f), corTitulo, "Edição Minimal - Open Beta 0.2.0");
            textoAperteEspaco = new Texto("AperteEspaco", PosicaoOrigem.Centro,
                new Vector2(gerenciadorVideoJogo.CentroTela.X, 352f), corAperteEspaco, "Aperte Espaço para Iniciar");
            textoAperteC = new Texto("AperteEspaco", PosicaoOrigem.Centro,
                new Vector2(gerenciadorVideoJogo.CentroTela.X, 368f), corAperteEspaco,
                "Aperte C para Configurar Controles");
        }

        public override void Update(long frameJogo)
        {
            // Keyboard keys count only on the frame they are first pressed, while Start goes
            // through ComandosEstaoPressionados on either player's controller.
            if (gerenciadorDispositivosEntrada.DispositivoTeclado
                    .EntradaFoiPressionadaAgora(
                        Microsoft.Xna.Framework.Input.Keys.Enter) ||
                gerenciadorDispositivosEntrada.DispositivoTeclado
                    .EntradaFoiPressionadaAgora(
                        Microsoft.Xna.Framework.Input.Keys.Space) ||
                gerenciadorJogadores.JogadorUm.GerenciadorControleJogador.ControleJogador
                    .ComandosEstaoPressionados(Zalvovo.Engine.ManuseioEntrada.Controles.Comando.Start) ||
                gerenciadorJogadores.JogadorDois.GerenciadorControleJogador.ControleJogador
                    .ComandosEstaoPressionados(Zalvovo.Engine.ManuseioEntrada.Controles.Comando.Start))
            {
                // The 0.75 passed here matches the volume Tocar forces for index 0 anyway.
                tocadorMusicas.Tocar(0, 0.75f, true);
                gerenciadorTelas.TrocarTela(nameof(TelaSelecao));
            }
            else
            {
                // Checked only when no start input came this frame, so start wins if both happen
                // together.
                if (!gerenciadorDispositivosEntrada.DispositivoTeclado
                    .EntradaFoiPressionadaAgora(
                        Microsoft.Xna.Framework.Input.Keys.C))
                    return;
                gerenciadorTelas.TrocarTela(nameof(TelaConfiguracao));
            }
        }

        public override void Draw(long frameJogo)
        {
            // With Deferred sorting, items draw in call order: background first, then the logo,
            // then the texts on top.
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null,
                null, null, gerenciadorVideoJogo.MatrizProjecao);
            // Covers the whole native resolution, so nothing from the previous frame shows
            // through.
            renderizador2D.DesenharRetangulo(
                new Rectangle(0, 0, gerenciadorVideoJogo.LarguraResolucaoNativa,
                    gerenciadorVideoJogo.AlturaResolucaoNativa), corFundo, true);
            spriteTitulo.Draw();
            textoTitulo.Draw();
            textoAperteEspaco.Draw();
            textoAperteC.Draw();
            spriteBatch.End();
        }
    }
}
