using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine.ManuseioEntrada.Dispositivos;

namespace Zalvovo.Engine.ManuseioEntrada.Controles
{
    /// <summary>
    /// As entradas de um jogador por comando; um atalho é uma entrada que aciona de uma vez todos os comandos da sua chave.
    /// </summary>
    public class ControleJogador
    {
        public PlayerIndex IndiceJogador { get; private set; }

        public IDictionary<Comando, Entrada> EntradasPorComando { get; private set; }

        public IDictionary<Comando, Entrada> AtalhosPorComando { get; private set; }

        public ControleJogador(PlayerIndex indiceJogador, IDictionary<Comando, Entrada> entradasPorComando,
            IDictionary<Comando, Entrada> atalhosPorComando)
        {
            IndiceJogador = indiceJogador;
            EntradasPorComando = entradasPorComando;
            AtalhosPorComando = atalhosPorComando;
        }

        /// <summary>
        /// Diz se todos os comandos dados estão pressionados.
        /// </summary>
        public bool ComandosEstaoPressionados(Comando comandos)
        {
            if (comandos == Comando.Nenhum)
                return false;

            foreach (Comando comando in EntradasPorComando.Keys)
            {
                if ((comandos & comando) == comando && !ComandoEstaPressionado(comando, false))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Diz se todos os comandos dados estão pressionados e ao menos um deles foi pressionado neste frame.
        /// </summary>
        public bool ComandosForamPressionadosAgora(Comando comandos)
        {
            if (!ComandosEstaoPressionados(comandos))
                return false;

            foreach (Comando comando in EntradasPorComando.Keys)
            {
                if ((comandos & comando) == comando && ComandoEstaPressionado(comando, true))
                    return true;
            }

            return false;
        }

        private bool ComandoEstaPressionado(Comando comando, bool agora)
        {
            if (EntradaEstaPressionada(EntradasPorComando[comando], agora))
                return true;

            foreach (KeyValuePair<Comando, Entrada> atalho in AtalhosPorComando)
            {
                if ((atalho.Key & comando) == comando && EntradaEstaPressionada(atalho.Value, agora))
                    return true;
            }

            return false;
        }

        private static bool EntradaEstaPressionada(Entrada entrada, bool agora)
        {
            if (entrada == null)
                return false;

            return agora ? entrada.FoiPressionadaAgora : entrada.EstaPressionada;
        }
    }
}
