/*
 * Screen where the two players configure their controls, with one ConfiguradorControleJogador for
 * the left side and one for the right. Initialize fetches the shared services and builds the
 * configurators and the hint text, and Reiniciar cancels any edit in progress. Each Update first
 * checks for Escape, then lets only one side edit at a time before updating both. Draw renders the
 * background, the text and both configurators inside one SpriteBatch pass.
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
    public class OldTelaConfiguracao : Tela
    {
        public override string Id { get { return "OldTelaConfiguracao"; } }

        private GerenciadorTelas gerenciadorTelas;
        private SpriteBatch spriteBatch;
        private GerenciadorVideoJogo gerenciadorVideoJogo;
        private Renderizador2D renderizador2D;
        private GerenciadorDispositivosEntrada gerenciadorDispositivosEntrada;
        private ConfiguradorControleJogador configuradorControleJogadorEsquerda;
        private ConfiguradorControleJogador configuradorControleJogadorDireita;
        private Texto textoAperteEsc;
        private readonly Microsoft.Xna.Framework.Color corFundo = new Microsoft.Xna.Framework.Color(208, 214, 131);
        private readonly Microsoft.Xna.Framework.Color corTexto = new Microsoft.Xna.Framework.Color(57, 77, 0);

        public override void Initialize()
        {
            gerenciadorTelas = SystemsManager.Get<GerenciadorTelas>();
            spriteBatch = Servicos.Get<SpriteBatch>();
            gerenciadorVideoJogo = Servicos.Get<GerenciadorVideoJogo>();
            gerenciadorDispositivosEntrada = SystemsManager.Get<GerenciadorDispositivosEntrada>();
            renderizador2D = Servicos.Get<Renderizador2D>();
            
            configuradorControleJogadorEsquerda = new ConfiguradorControleJogador(true);
            configuradorControleJogadorDireita = new ConfiguradorControleJogador(false);
            // The hint is centered horizontally, 20 units from the top of the native resolution.
            textoAperteEsc = new Texto("ConfigurarControle", PosicaoOrigem.Centro, new Vector2(gerenciadorVideoJogo.CentroTela.X, 20), corTexto, "Aperte Esc para retornar");
        }

        /// <summary>
        /// Clearing both Editando flags means the next Update lets either side start editing.
        /// </summary>
        public override void Reiniciar()
        {
            configuradorControleJogadorEsquerda.Editando = false;
            configuradorControleJogadorDireita.Editando = false;
        }

        public override void Update(long frameJogo)
        {
            if (gerenciadorDispositivosEntrada.DispositivoTeclado.EntradaFoiPressionadaAgora(Keys.Escape))
            {
                gerenciadorTelas.TrocarTela("TelaTitulo");
                // Returning here keeps the configurators from processing input on the frame the
                // screen changes.
                return;
            }

            // These permissions come from the editing flags left by the previous frame's updates.
            // If both sides are editing, the right side wins and the left is blocked; when neither
            // is editing, both may start.
            if (configuradorControleJogadorDireita.Editando)
            {
                configuradorControleJogadorEsquerda.PodeEditar = false;
            }
            else if (configuradorControleJogadorEsquerda.Editando)
            {
                configuradorControleJogadorDireita.PodeEditar = false;
            }
            else
            {
                configuradorControleJogadorEsquerda.PodeEditar = true;
                configuradorControleJogadorDireita.PodeEditar = true;
            }

            configuradorControleJogadorEsquerda.Update(frameJogo);
            configuradorControleJogadorDireita.Update(frameJogo);
        }

        public override void Draw(long frameJogo)
        {
            // Deferred mode draws in submission order, so the background drawn first ends up under
            // the text and the configurators. MatrizProjecao transforms every draw made in this
            // pass.
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, gerenciadorVideoJogo.MatrizProjecao);

            renderizador2D.DesenharRetangulo(new Rectangle(0, 0, gerenciadorVideoJogo.LarguraResolucaoNativa,
                gerenciadorVideoJogo.AlturaResolucaoNativa), corFundo, true);

            textoAperteEsc.Draw();

            configuradorControleJogadorEsquerda.Draw(frameJogo);
            configuradorControleJogadorDireita.Draw(frameJogo);

            spriteBatch.End();
        }
    }
}
