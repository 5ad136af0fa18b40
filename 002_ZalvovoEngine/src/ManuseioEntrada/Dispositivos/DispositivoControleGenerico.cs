/*
 * Tracks a generic pad by its Guid instead of its index: each Update rescans the connected
 * joysticks, takes the first matching one as this frame's state, and the queries compare it with
 * the previous frame's.
 */
using System;
using Zalvovo.Engine.ManuseioEntrada.GamePadsGenericos;

namespace Zalvovo.Engine.ManuseioEntrada.Dispositivos
{
    /// <summary>
    /// Um controle genérico (GamePadGenerico) identificado pelo seu Guid: compara o estado deste frame com o do anterior.
    /// Enquanto o controle não está conectado, nenhum botão está pressionado.
    /// </summary>
    public class DispositivoControleGenerico : IDispositivoEntrada
    {
        private EstadoGamePadGenerico estadoAtual;
        private EstadoGamePadGenerico estadoAnterior;

        public Guid GuidInstancia { get; private set; }

        public DispositivoControleGenerico(Guid guidInstancia)
        {
            GuidInstancia = guidInstancia;
        }

        public void Update()
        {
            estadoAnterior = estadoAtual;
            // Reset first so that, when no connected pad matches, the current state is the
            // disconnected one.
            estadoAtual = new EstadoGamePadGenerico();

            // Each pass builds a new GamePadGenerico per index, reading its capabilities and state
            // again.
            foreach (GamePadGenerico gamePadGenerico in GamePadGenerico.GamePadsGenericosConectados)
            {
                // GamePadGenerico puts the joystick index in the Guid's last byte, so a pad that
                // reconnects at another index no longer matches and reads as disconnected.
                if (gamePadGenerico.GuidInstancia == GuidInstancia)
                {
                    estadoAtual = new EstadoGamePadGenerico(gamePadGenerico);
                    break;
                }
            }
        }

        public bool EntradaFoiPressionadaAgora(Enum enumEntrada)
        {
            return estadoAtual.EstaPressionado((BotoesGenericos)enumEntrada) && estadoAnterior.EstaLiberado((BotoesGenericos)enumEntrada);
        }

        public bool EntradaEstaPressionada(Enum enumEntrada)
        {
            return estadoAtual.EstaPressionado((BotoesGenericos)enumEntrada);
        }

        public bool EntradaFoiLiberadaAgora(Enum enumEntrada)
        {
            return estadoAtual.EstaLiberado((BotoesGenericos)enumEntrada) && estadoAnterior.EstaPressionado((BotoesGenericos)enumEntrada);
        }

        public bool EntradaEstaLiberada(Enum enumEntrada)
        {
            return estadoAtual.EstaLiberado((BotoesGenericos)enumEntrada);
        }
    }
}
