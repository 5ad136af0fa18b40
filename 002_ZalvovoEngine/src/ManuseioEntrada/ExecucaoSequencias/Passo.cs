using Zalvovo.Engine.ManuseioEntrada.Controles;

namespace Zalvovo.Engine.ManuseioEntrada.ExecucaoSequencias
{
    /// <summary>
    /// Um passo de uma sequência: comandos pressionados ou soltos entre um mínimo e um máximo de frames depois do passo anterior.
    /// </summary>
    public class Passo
    {
        public TipoPasso Tipo { get; internal set; }

        public Comando[] Comandos { get; internal set; }

        /// <summary>
        /// The bounds are inclusive and counted from the previous step's latest event; in the first
        /// step they are counted from the event chosen for its first command.
        /// </summary>
        public int MinimoFramesDecorridos { get; internal set; }

        public int MaximoFramesDecorridos { get; internal set; }

        /// <summary>
        /// Checked only from the second step on, strictly between the previous step's frame and
        /// this step's latest event.
        /// </summary>
        public Comando[] ComandosProibidosNoCaminho { get; internal set; }
    }
}
