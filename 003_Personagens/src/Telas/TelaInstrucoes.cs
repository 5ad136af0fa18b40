/*
 * Instructions screen: it shows a logo, the rules text and a control configurator for each side,
 * and moves to the selection screen on a confirm key or a Traf command from either player.
 * Initialize, called from GerenciadorTelas, fetches the systems and services it needs and builds
 * the drawables once. Update only reads input, and Draw wraps all drawing in one SpriteBatch Begin
 * and End.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioEntrada.Controles;
using Zalvovo.Engine.ManuseioEntrada.Dispositivos;
using Zalvovo.Engine.Video;

namespace Zalvovo.TrafMinimal.Telas
{
    public class TelaInstrucoes : Tela
    {
        /// <summary>
        /// The \n\n pairs put a blank line between rules; the text is drawn through
        /// textoInstrucoes.
        /// </summary>
        private const string StringInstrucoes = "- São necessários dois duelistas para realizar o combate" +
            " \n\n- Cada duelista possui direcional e um botão de ataque (TRAF)" +
            " \n\n- A cada acerto no adversário o duelista marca ponto" +
            " \n\n- Ganha quem primeiro fizer 5 pontos";

        private GerenciadorTelas gerenciadorTelas;
        private SpriteBatch spriteBatch;
        private GerenciadorVideoJogo gerenciadorVideoJogo;
        private Renderizador2D renderizador2D;
        private GerenciadorDispositivosEntrada gerenciadorDispositivosEntrada;
        private GerenciadorJogadores gerenciadorJogadores;
        private ConfiguradorControleJogador configuradorControleJogadorEsquerda;
        private ConfiguradorControleJogador configuradorControleJogadorDireita;
        private Texto textoInstrucoes;
        private SpriteEstatico spriteLogo;

        /// <summary>
        /// Key under which GerenciadorTelas stores this screen and which TrocarTela expects.
        /// </summary>
        public override string Id { get { return "TelaInstrucoes"; } }

        readonly Color corFundo = new Color(208, 214, 131);
        readonly Color corTexto = new Color(57, 77, 0);

        public override void Initialize()
        {
            gerenciadorTelas = SystemsManager.Get<GerenciadorTelas>();
            spriteBatch = Servicos.Get<SpriteBatch>();
            gerenciadorVideoJogo = Servicos.Get<GerenciadorVideoJogo>();
            gerenciadorDispositivosEntrada = SystemsManager.Get<GerenciadorDispositivosEntrada>();
            renderizador2D = Servicos.Get<Renderizador2D>();
            gerenciadorJogadores = SystemsManager.Get<GerenciadorJogadores>();

            // Logo and text both use a top-centre origin at the screen's centre X, so they stay
            // horizontally centred, with the logo at Y 12 and the text at Y 80.
            spriteLogo = new SpriteEstatico("Interface", "1", "134")
            {
                PosicaoOrigem = PosicaoOrigem.TopoCentro,
                Posicao = new Vector2(gerenciadorVideoJogo.CentroTela.X, 12)
            };

            textoInstrucoes = new Texto("Instrucoes", PosicaoOrigem.TopoCentro, new Vector2(gerenciadorVideoJogo.CentroTela.X, 80), corTexto, StringInstrucoes);
            // The true and false arguments go to the left and right fields respectively.
            configuradorControleJogadorEsquerda = new ConfiguradorControleJogador(true);
            configuradorControleJogadorDireita = new ConfiguradorControleJogador(false);
        }

        public override void Update(long frameJogo)
        {
            // Any one source is enough: Enter, Escape or Space on the keyboard, or the Traf
            // command of player one or player two.
            bool avancar = gerenciadorDispositivosEntrada.DispositivoTeclado.EntradaFoiPressionadaAgora(Keys.Enter) ||
                gerenciadorDispositivosEntrada.DispositivoTeclado.EntradaFoiPressionadaAgora(Keys.Escape) ||
                gerenciadorDispositivosEntrada.DispositivoTeclado.EntradaFoiPressionadaAgora(Keys.Space) ||
                gerenciadorJogadores.JogadorUm.GerenciadorControleJogador.ControleJogador.ComandosForamPressionadosAgora(Comando.Traf) ||
                gerenciadorJogadores.JogadorDois.GerenciadorControleJogador.ControleJogador.ComandosForamPressionadosAgora(Comando.Traf);

            if (avancar)
            {
                // TrocarTela finalizes this screen and restarts the selection screen.
                gerenciadorTelas.TrocarTela("TelaSelecao");
            }
        }

        public override void Draw(long frameJogo)
        {
            // Everything drawn below goes through this batch with the video manager's projection
            // matrix, so the configurators' Draw calls must also come before End.
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, gerenciadorVideoJogo.MatrizProjecao);

            // The background rectangle covers the whole native resolution and is drawn first so
            // everything else appears over it.
            renderizador2D.DesenharRetangulo(new Rectangle(0, 0, gerenciadorVideoJogo.LarguraResolucaoNativa,
                gerenciadorVideoJogo.AlturaResolucaoNativa), corFundo, true);

            spriteLogo.Draw();
            textoInstrucoes.Draw();

            configuradorControleJogadorEsquerda.Draw(frameJogo);
            configuradorControleJogadorDireita.Draw(frameJogo);

            spriteBatch.End();
        }
    }
}
