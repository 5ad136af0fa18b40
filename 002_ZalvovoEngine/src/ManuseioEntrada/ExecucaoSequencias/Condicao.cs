using Zalvovo.Engine.ManuseioEntrada.Controles;

namespace Zalvovo.Engine.ManuseioEntrada.ExecucaoSequencias
{
    /// <summary>
    /// Um comando que deve estar (ou não) pressionado tantos frames antes do frame atual.
    /// </summary>
    public class Condicao
    {
        public TipoCondicao Tipo { get; internal set; }

        public Comando Comando { get; internal set; }

        /// <summary>
        /// Number of frames before the current one at which the command is tested; 0 means the
        /// current frame.
        /// </summary>
        public int Frame { get; internal set; }
    }
}
