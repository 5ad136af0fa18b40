/*
 * Defines combinable command flags, one distinct bit per command, plus named masks.
 */
using System;
using Microsoft.Xna.Framework;

namespace Zalvovo.Engine.ManuseioEntrada.Controles
{
    [Flags]
    public enum Comando
    {
        Nenhum = 0,

        Cima = 1,
        Baixo = 2,
        Tras = 4,
        Frente = 8,
        Traf = 16,

        Select = 32,
        Start = 64,

        /// <summary>
        /// The group masks let one bitwise test match any direction; Traf, Select and Start are
        /// left out.
        /// </summary>
        Direcionais = Cima | Baixo | Frente | Tras,
        Verticais = Cima | Baixo,
        Horizontais = Frente | Tras,
    }
}
