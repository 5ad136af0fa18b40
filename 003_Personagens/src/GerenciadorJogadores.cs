/*
 * System holding the two players, each built from the configuration XML with a command-buffer
 * controller, and updating both with the game frame. The constructor asks SystemsManager for
 * GerenciadorDispositivosEntrada, so that system must already be registered when this one is
 * built.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Ecs;
using Zalvovo.Engine.ManuseioEntrada.Controles;
using Zalvovo.Engine.ManuseioEntrada.Dispositivos;

namespace Zalvovo.TrafMinimal
{
    /// <summary>
    /// Os dois jogadores, com os controles lidos de Diretorio.XmlConfiguracoes, atualizados a cada frame.
    /// </summary>
    public class GerenciadorJogadores : Ecs.System
    {
        /// <summary>
        /// Buffer size given to each player's GerenciadorControleJogador.
        /// </summary>
        private const int TamanhoBufferComandos = 30;

        public Jogador JogadorUm { get; private set; }

        public Jogador JogadorDois { get; private set; }

        public GerenciadorJogadores(int processOrder)
            : base(processOrder)
        {
            var gerenciadorDispositivosEntrada = SystemsManager.Get<GerenciadorDispositivosEntrada>();

            JogadorUm = CriarJogador(PlayerIndex.One, gerenciadorDispositivosEntrada);
            JogadorDois = CriarJogador(PlayerIndex.Two, gerenciadorDispositivosEntrada);
        }

        public override void Update(long frameJogo)
        {
            // Player one is always updated before player two in each frame.
            JogadorUm.Update(frameJogo);
            JogadorDois.Update(frameJogo);
        }

        public Jogador PorIndice(IndiceJogador indiceJogador)
        {
            switch (indiceJogador)
            {
                case IndiceJogador.Um:
                    return JogadorUm;
                case IndiceJogador.Dois:
                    return JogadorDois;
                default:
                    // Any index other than Um or Dois gives null.
                    return null;
            }
        }

        private static Jogador CriarJogador(PlayerIndex indiceJogador, GerenciadorDispositivosEntrada gerenciadorDispositivosEntrada)
        {
            // Reads this player's control settings from Diretorio.XmlConfiguracoes, resolving
            // devices through the input manager.
            ControleJogador controleJogador = ProcessadorXmlControleJogador.Carregar(Diretorio.XmlConfiguracoes, indiceJogador,
                                                                                     gerenciadorDispositivosEntrada);

            return new Jogador(indiceJogador, new GerenciadorControleJogador(controleJogador, TamanhoBufferComandos));
        }
    }
}
