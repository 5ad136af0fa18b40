/*
 * Tracks one player's Xbox 360 pad by keeping this frame's and the previous frame's GamePadState;
 * Update shifts them and reads a new state, and the four queries compare the two.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Zalvovo.Engine.ManuseioEntrada.Dispositivos
{
    /// <summary>
    /// Um controle de Xbox 360 (GamePad do XNA) de um PlayerIndex: compara o estado deste frame com o do anterior.
    /// </summary>
    public class DispositivoControle360 : IDispositivoEntrada
    {
        private GamePadState estadoAtual;
        private GamePadState estadoAnterior;

        public PlayerIndex IndiceJogador { get; private set; }

        public DispositivoControle360(PlayerIndex indiceJogador)
        {
            IndiceJogador = indiceJogador;
        }

        /// <summary>
        /// Call once per frame before querying: a second call in the same frame overwrites the
        /// previous state, so the just-pressed and just-released checks miss the edge.
        /// </summary>
        public void Update()
        {
            estadoAnterior = estadoAtual;
            estadoAtual = GamePad.GetState(IndiceJogador);
        }

        /// <summary>
        /// enumEntrada must hold a Buttons value.
        /// </summary>
        public bool EntradaFoiPressionadaAgora(Enum enumEntrada)
        {
            return estadoAtual.IsButtonDown((Buttons)enumEntrada) && estadoAnterior.IsButtonUp((Buttons)enumEntrada);
        }

        public bool EntradaEstaPressionada(Enum enumEntrada)
        {
            return estadoAtual.IsButtonDown((Buttons)enumEntrada);
        }

        public bool EntradaFoiLiberadaAgora(Enum enumEntrada)
        {
            return estadoAtual.IsButtonUp((Buttons)enumEntrada) && estadoAnterior.IsButtonDown((Buttons)enumEntrada);
        }

        public bool EntradaEstaLiberada(Enum enumEntrada)
        {
            return estadoAtual.IsButtonUp((Buttons)enumEntrada);
        }
    }
}
