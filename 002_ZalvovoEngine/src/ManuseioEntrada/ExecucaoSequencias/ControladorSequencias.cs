/*
 * Answers whether a named command sequence was executed, for the game frame given to the last
 * Update, and caches each answer until the next Update. Update must run each frame before any
 * query, because it stores the command buffer and frame number that queries test against and
 * empties the cache.
 */
using System.Collections.Generic;
using Zalvovo.Engine.ManuseioEntrada.Controles;

namespace Zalvovo.Engine.ManuseioEntrada.ExecucaoSequencias
{
    public class ControladorSequencias
    {
        private readonly DepositoSequencias depositoSequencias;
        private readonly IDictionary<string, bool> validacoesSequenciasPorId;
        private BufferComandosExecutados bufferComandosExecutados;
        private long frameJogoAtual;

        public ControladorSequencias(DepositoSequencias depositoSequencias)
        {
            this.depositoSequencias = depositoSequencias;
            validacoesSequenciasPorId = new Dictionary<string, bool>();
        }

        public void Update(BufferComandosExecutados bufferComandosExecutados, long frameJogo)
        {
            this.bufferComandosExecutados = bufferComandosExecutados;
            frameJogoAtual = frameJogo;
            validacoesSequenciasPorId.Clear();
        }

        public bool SequenciaEstaAcionada(string idSequencia, bool inverterDirecionalHorizontal)
        {
            // The cache is keyed by id alone, so within one frame the first call's
            // inverterDirecionalHorizontal decides the answer for later calls with that id.
            if (validacoesSequenciasPorId.ContainsKey(idSequencia))
                return validacoesSequenciasPorId[idSequencia];

            Sequencia sequencia = depositoSequencias.ObterSequencia(idSequencia);
            bool acionada = sequencia.FoiExecutada(bufferComandosExecutados, frameJogoAtual, inverterDirecionalHorizontal);
            validacoesSequenciasPorId[idSequencia] = acionada;
            return acionada;
        }
    }
}
