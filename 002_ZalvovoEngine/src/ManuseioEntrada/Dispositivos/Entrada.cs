using System;
using Zalvovo.Engine.ManuseioEntrada.GamePadsGenericos;
using Microsoft.Xna.Framework.Input;

namespace Zalvovo.Engine.ManuseioEntrada.Dispositivos
{
    /// <summary>
    /// Abstração para uma entrada de usuário qualquer (botão do teclado, do controle, etc.).
    /// </summary>
    public abstract class Entrada
    {
        #region Propriedades

        /// <summary>
        /// O DispositivoEntrada na qual esta Entrada faz parte.
        /// </summary>
        public abstract IDispositivoEntrada DispositivoCorrespondente { get; }
        
        /// <summary>
        /// O enum que representa esta Entrada.
        /// Por exemplo: Keys, se DispositivoCorrespondente for um DispositivoTeclado.
        /// </summary>
        public abstract Enum EnumEntrada { get; }
        
        /// <summary>
        /// Diz se esta entrada foi pressionada no último frame, mas não no penúltimo.
        /// </summary>
        public bool FoiPressionadaAgora
        {
            // Every state query is forwarded to the owning device with EnumEntrada, so an Entrada
            // keeps no state of its own. Subclasses only supply those two members.
            get { return DispositivoCorrespondente.EntradaFoiPressionadaAgora(EnumEntrada); }
        }

        /// <summary>
        /// Diz se esta entrada está pressionada neste frame.
        /// </summary>
        public bool EstaPressionada
        {
            // No member checks DispositivoCorrespondente for null, so a null device throws on the
            // first of these reads.
            get { return DispositivoCorrespondente.EntradaEstaPressionada(EnumEntrada); }
        }
        
        /// <summary>
        /// Diz se esta entrada foi liberada no último frame, mas não no penúltimo.
        /// </summary>
        public bool FoiLiberadaAgora
        {
            get { return DispositivoCorrespondente.EntradaFoiLiberadaAgora(EnumEntrada); }
        }

        /// <summary>
        /// Diz se esta entrada está liberada neste frame.
        /// </summary>
        public bool EstaLiberada
        {
            get { return DispositivoCorrespondente.EntradaEstaLiberada(EnumEntrada); }
        }

        #endregion
        
        #region Métodos construtores

        /// <summary>
        /// Constrói um objeto desta classe.
        /// </summary>
        protected Entrada()
        {
            
        }

        #endregion
    }
}
