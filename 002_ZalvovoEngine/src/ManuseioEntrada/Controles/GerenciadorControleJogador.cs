/*
 * Turns a player's control into a history of held commands: each Update records a ComandoExecutado
 * on the frame a mapped command becomes pressed and closes it on the frame it is released.
 */
namespace Zalvovo.Engine.ManuseioEntrada.Controles
{
    /// <summary>
    /// Lê a cada frame o ControleJogador de um jogador e registra no seu buffer os comandos pressionados e liberados.
    /// </summary>
    public class GerenciadorControleJogador
    {
        public ControleJogador ControleJogador { get; private set; }

        public BufferComandosExecutados BufferComandosExecutados { get; private set; }

        public GerenciadorControleJogador(ControleJogador controleJogador, int tamanhoBuffer)
        {
            ControleJogador = controleJogador;
            BufferComandosExecutados = new BufferComandosExecutados(tamanhoBuffer);
        }

        public void Update(long frameJogo)
        {
            foreach (Comando comando in ControleJogador.EntradasPorComando.Keys)
            {
                bool pressionado = ControleJogador.ComandosEstaoPressionados(comando);

                // Only on the rising edge; a command still held adds nothing, so one press gives
                // one entry.
                if (pressionado && !EstavaPressionado(comando))
                {
                    BufferComandosExecutados.Adicionar(new ComandoExecutado(comando, frameJogo));
                }
                else if (!pressionado)
                {
                    // Runs every frame the command is up; Liberar does nothing unless the command
                    // is held.
                    BufferComandosExecutados.Liberar(comando, frameJogo);
                }
            }
        }

        /// <summary>
        /// Searches the buffer's still-pressed list, the only record this class has of the previous
        /// frame.
        /// </summary>
        private bool EstavaPressionado(Comando comando)
        {
            foreach (ComandoExecutado comandoExecutado in BufferComandosExecutados.AindaPressionados)
            {
                if (comandoExecutado.Comando == comando)
                    return true;
            }

            return false;
        }
    }
}
