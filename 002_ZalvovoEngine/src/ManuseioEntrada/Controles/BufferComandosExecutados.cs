using System.Collections.Generic;

namespace Zalvovo.Engine.ManuseioEntrada.Controles
{
    /// <summary>
    /// Os últimos comandos executados por um jogador, do mais antigo ao mais recente; guarda no máximo o tamanho dado.
    /// </summary>
    public class BufferComandosExecutados
    {
        private readonly int tamanho;
        private readonly List<ComandoExecutado> comandosExecutados;
        private readonly List<ComandoExecutado> comandosPressionados;

        /// <summary>
        /// Todos os comandos guardados, do mais antigo ao mais recente.
        /// </summary>
        public IList<ComandoExecutado> Todos
        {
            get { return comandosExecutados.AsReadOnly(); }
        }

        /// <summary>
        /// Os comandos que ainda estão pressionados, do mais recente ao mais antigo.
        /// </summary>
        public IEnumerable<ComandoExecutado> AindaPressionados
        {
            get
            {
                for (int i = comandosPressionados.Count - 1; i >= 0; i--)
                {
                    yield return comandosPressionados[i];
                }
            }
        }

        public BufferComandosExecutados(int tamanho)
        {
            this.tamanho = tamanho;
            comandosExecutados = new List<ComandoExecutado>(tamanho);
            comandosPressionados = new List<ComandoExecutado>();
        }

        public void Adicionar(ComandoExecutado comandoExecutado)
        {
            if (tamanho == 0)
                return;

            if (comandosExecutados.Count == tamanho)
                comandosExecutados.RemoveAt(0);

            comandosExecutados.Add(comandoExecutado);

            if (comandoExecutado.AindaPressionado)
                comandosPressionados.Add(comandoExecutado);
        }

        public void Liberar(Comando comando, long frameLiberado)
        {
            for (int i = 0; i < comandosPressionados.Count; i++)
            {
                if (comandosPressionados[i].Comando == comando)
                {
                    comandosPressionados[i].Liberar(frameLiberado);
                    comandosPressionados.RemoveAt(i);
                    return;
                }
            }
        }
    }
}
