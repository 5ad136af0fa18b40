/*
 * Keeps the keyboard state of this frame and of the previous one; each Update shifts them, and the
 * queries compare the two to find keys held, released or changed this frame.
 */
using System;
using Microsoft.Xna.Framework.Input;

namespace Zalvovo.Engine.ManuseioEntrada.Dispositivos
{
    /// <summary>
    /// O teclado: compara o estado das teclas neste frame com o do frame anterior.
    /// </summary>
    public class DispositivoTeclado : IDispositivoEntrada
    {
        private KeyboardState estadoAtual;
        private KeyboardState estadoAnterior;

        public void Update()
        {
            Update(Keyboard.GetState());
        }

        /// <summary>
        /// Takes a state already read elsewhere and shifts it in the same way; calling both
        /// overloads in one frame shifts twice and loses the edges.
        /// </summary>
        public void Update(KeyboardState novoEstado)
        {
            estadoAnterior = estadoAtual;
            estadoAtual = novoEstado;
        }

        public bool EntradaFoiPressionadaAgora(Enum enumEntrada)
        {
            return estadoAtual.IsKeyDown((Keys)enumEntrada) && estadoAnterior.IsKeyUp((Keys)enumEntrada);
        }

        public bool EntradaEstaPressionada(Enum enumEntrada)
        {
            return estadoAtual.IsKeyDown((Keys)enumEntrada);
        }

        public bool EntradaFoiLiberadaAgora(Enum enumEntrada)
        {
            return estadoAtual.IsKeyUp((Keys)enumEntrada) && estadoAnterior.IsKeyDown((Keys)enumEntrada);
        }

        public bool EntradaEstaLiberada(Enum enumEntrada)
        {
            return estadoAtual.IsKeyUp((Keys)enumEntrada);
        }
    }
}
