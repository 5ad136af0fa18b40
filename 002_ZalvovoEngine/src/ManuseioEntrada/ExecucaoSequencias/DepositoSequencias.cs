/*
 * Read-only lookup of sequences by Id over a dictionary supplied by the caller, which it holds by
 * reference rather than copying.
 */
using System.Collections.Generic;

namespace Zalvovo.Engine.ManuseioEntrada.ExecucaoSequencias
{
    public class DepositoSequencias
    {
        #region Campos

        /// <summary>
        /// Sequências guardadas por seus identificadores.
        /// </summary>
        protected readonly IDictionary<string, Sequencia> sequenciasPorId;

        #endregion

        #region Métodos construtores

        public DepositoSequencias(IDictionary<string, Sequencia> sequenciasPorId)
        {
            this.sequenciasPorId = sequenciasPorId;
        }

        #endregion

        public Sequencia ObterSequencia(string id)
        {
            // Throws KeyNotFoundException for an unknown Id.
            return sequenciasPorId[id];
        }
    }
}
