/*
 * Binds a Buttons value to the DispositivoControle360 that reads it, exposing both through
 * Entrada's abstract members.
 */
using System;
using Microsoft.Xna.Framework.Input;

namespace Zalvovo.Engine.ManuseioEntrada.Dispositivos
{
    /// <summary>
    /// Representa uma entrada de controle de Xbox 360 (Buttons).
    /// </summary>
    public class EntradaControle360 : Entrada
    {
        private readonly DispositivoControle360 controleCorrespondente;
        private readonly Buttons botaoCorrespondente;

        public override IDispositivoEntrada DispositivoCorrespondente
        {
            get { return controleCorrespondente; }
        }

        /// <summary>
        /// The button is returned boxed as Enum, the form DispositivoControle360's queries take and
        /// cast back to Buttons.
        /// </summary>
        public override Enum EnumEntrada
        {
            get { return botaoCorrespondente; }
        }

        public EntradaControle360(Buttons botaoCorrespondente, DispositivoControle360 controleCorrespondente)
        {
            this.botaoCorrespondente = botaoCorrespondente;
            this.controleCorrespondente = controleCorrespondente;
        }
    }
}
