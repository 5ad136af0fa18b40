using System;
using Microsoft.Xna.Framework.Input;

namespace Zalvovo.Engine.ManuseioEntrada.Dispositivos
{
    /// <summary>
    /// Representa uma entrada de teclado (Keys).
    /// </summary>
    public class EntradaTeclado : Entrada
    {
        #region Campos

        /// <summary>
        /// DispositivoTeclado correspondente.
        /// </summary>
        private readonly DispositivoTeclado tecladoCorrespondente;

        /// <summary>
        /// Tecla correspondente.
        /// </summary>
        private readonly Keys teclaCorrespondente;

        #endregion

        #region Propriedades

        /// <summary>
        /// O DispositivoEntrada na qual esta Entrada faz parte.
        /// </summary>
        public override IDispositivoEntrada DispositivoCorrespondente
        {
            get { return tecladoCorrespondente; }
        }

        /// <summary>
        /// A tecla que esta Entrada representa.
        /// </summary>
        public override Enum EnumEntrada
        {
            // The Keys value is boxed into an Enum on each read. The keyboard device receives it
            // in that form.
            get { return teclaCorrespondente; }
        }

        #endregion

        #region Métodos construtores

        /// <param name="teclaCorrespondente">Tecla correspondente à esta entrada.</param>
        /// <param name="tecladoCorrespondente">DispositivoTeclado correspondente ao qual esta Entrada pertence.</param>
        public EntradaTeclado(Keys teclaCorrespondente, DispositivoTeclado tecladoCorrespondente)
        {
            // Neither argument is validated. A null keyboard only fails when a state property is
            // first read.
            this.teclaCorrespondente = teclaCorrespondente;
            this.tecladoCorrespondente = tecladoCorrespondente;
        }

        #endregion
    }
}
