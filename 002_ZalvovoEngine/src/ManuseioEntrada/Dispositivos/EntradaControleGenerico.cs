using System;
using Zalvovo.Engine.ManuseioEntrada.GamePadsGenericos;

namespace Zalvovo.Engine.ManuseioEntrada.Dispositivos
{
    /// <summary>
    /// Representa uma entrada de controle genérico (BotoesGenericos).
    /// </summary>
    public class EntradaControleGenerico : Entrada
    {
        #region Campos

        /// <summary>
        /// DispositivoControleGenerico correspondente.
        /// </summary>
        private readonly DispositivoControleGenerico controleCorrespondente;

        /// <summary>
        /// Botão genérico correspondente.
        /// </summary>
        private readonly BotoesGenericos botaoCorrespondente;

        #endregion

        #region Propriedades

        /// <summary>
        /// O DispositivoEntrada na qual esta Entrada faz parte.
        /// </summary>
        public override IDispositivoEntrada DispositivoCorrespondente
        {
            get { return controleCorrespondente; }
        }

        /// <summary>
        /// O BotoesGenericos que esta Entrada representa.
        /// </summary>
        public override Enum EnumEntrada
        {
            // The BotoesGenericos value is boxed into an Enum on each read. The device receives it
            // in that form.
            get { return botaoCorrespondente; }
        }

        #endregion

        #region Métodos construtores

        /// <summary>
        /// Neither argument is validated. A null controller only fails when a state property is
        /// first read.
        /// </summary>
        public EntradaControleGenerico(BotoesGenericos botaoCorrespondente, DispositivoControleGenerico controleCorrespondente)
        {
            this.botaoCorrespondente = botaoCorrespondente;
            this.controleCorrespondente = controleCorrespondente;
        }

        #endregion
    }
}
