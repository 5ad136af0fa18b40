/*
 * Runs the controls setup screen, which has one configurator for the left player and one for the
 * right. Initialize fetches the shared services and builds the screen pieces; Reiniciar stops any
 * edit left open. Update handles Escape and lets only one side edit at a time, then updates both
 * configurators. Draw paints the background colour, then the background sprite, the hint text and
 * both configurators in one batch.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioEntrada.Dispositivos;
using Zalvovo.Engine.Video;

namespace Zalvovo.TrafMinimal.Telas
{
    public class TelaConfiguracao : Tela
    {
        private readonly Color corFundo = new Color(208, 214, 131);
        private readonly Color corTexto = new Color(57, 77, 0);
        private GerenciadorTelas gerenciadorTelas;
        private SpriteBatch spriteBatch;
        private GerenciadorVideoJogo gerenciadorVideoJogo;
        private Engine.Renderizador2D renderizador2D;
        private GerenciadorDispositivosEntrada gerenciadorDispositivosEntrada;
        private ConfiguradorControleJogador configuradorControleJogadorEsquerda;
        private ConfiguradorControleJogador configuradorControleJogadorDireita;
        private Texto textoAperteEsc;
        private SpriteEstatico SpriteFundo;

        public override string Id
        {
            get { return "TelaConfiguracao"; }
        }

        public override void Initialize()
        {
            gerenciadorTelas = SystemsManager.Get<GerenciadorTelas>();
            spriteBatch = Servicos.Get<SpriteBatch>();
            gerenciadorVideoJogo = Servicos.Get<GerenciadorVideoJogo>();
            gerenciadorDispositivosEntrada = SystemsManager.Get<GerenciadorDispositivosEntrada>();
            renderizador2D = Servicos.Get<Renderizador2D>();
            // true builds the left-side configurator and false the right-side one; the same flag
            // order is used in both fields.
            configuradorControleJogadorEsquerda = new ConfiguradorControleJogador(true);
            configuradorControleJogadorDireita = new ConfiguradorControleJogador(false);
            textoAperteEsc = new Texto("ConfigurarControle", PosicaoOrigem.Centro, new Vector2(gerenciadorVideoJogo.CentroTela.X, 20f), corTexto, "Aperte Esc para retornar");
            SpriteFundo = new SpriteEstatico("Interface", "1", "162") { ViradoParaDireita = true, PosicaoOrigem = PosicaoOrigem.TopoEsquerda };
        }

        public override void Reiniciar()
        {
            // Clearing both flags means that on returning to this screen, Update enables both
            // sides again.
            configuradorControleJogadorEsquerda.Editando = false;
            configuradorControleJogadorDireita.Editando = false;
        }

        public override void Update(long frameJogo)
        {
            // The return skips the configurator updates, so a key press in the frame that Escape
            // is pressed is not processed.
            if (gerenciadorDispositivosEntrada.DispositivoTeclado.EntradaFoiPressionadaAgora(Keys.Escape))
            {
                gerenciadorTelas.TrocarTela("TelaTitulo");
                return;
            }

            // The right side is checked first, so if both report Editando only the left is
            // blocked. The side that is editing keeps its own PodeEditar unchanged.
            if(configuradorControleJogadorDireita.Editando)
            {
                configuradorControleJogadorEsquerda.PodeEditar = false;
            }
            else if (configuradorControleJogadorEsquerda.Editando)
            {
                configuradorControleJogadorDireita.PodeEditar = false;
            }
            else
            {
                // Both sides are enabled only while neither is editing.
                configuradorControleJogadorEsquerda.PodeEditar = true;
                configuradorControleJogadorDireita.PodeEditar = true;
            }

            // PodeEditar is set from the Editando flags before either Update runs, so an edit that
            // starts inside one of these calls blocks the other side only from the next frame on.
            configuradorControleJogadorEsquerda.Update(frameJogo);
            configuradorControleJogadorDireita.Update(frameJogo);
        }

        public override void Draw(long frameJogo)
        {
            // Deferred mode draws in call order, so each later Draw call paints over the earlier
            // ones; the projection matrix maps native-resolution coordinates to the screen.
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null,
                              gerenciadorVideoJogo.MatrizProjecao);

            // The filled rectangle covers the whole native resolution, so the background colour
            // clears the previous frame before anything else is drawn.
            renderizador2D.DesenharRetangulo(
                new Rectangle(0, 0, gerenciadorVideoJogo.LarguraResolucaoNativa,
                              gerenciadorVideoJogo.AlturaResolucaoNativa), corFundo, true);

            SpriteFundo.Draw();
            textoAperteEsc.Draw();
            configuradorControleJogadorEsquerda.Draw(frameJogo);
            configuradorControleJogadorDireita.Draw(frameJogo);

            spriteBatch.End();
        }
    }
}
