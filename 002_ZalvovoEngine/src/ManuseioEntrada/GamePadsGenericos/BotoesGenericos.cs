/*
 * Defines generic gamepad inputs as single-bit flags, so that several held inputs fit in one
 * value.
 */
using System;

namespace Zalvovo.Engine.ManuseioEntrada.GamePadsGenericos
{
    [Flags]
    public enum BotoesGenericos
    {
        Nulo = 0,

        /// <summary>
        /// The eighteen numbered buttons use bits 0 through 17.
        /// </summary>
        Um = 1 << 0,
        Dois = 1 << 1,
        Tres = 1 << 2,
        Quatro = 1 << 3,
        Cinco = 1 << 4,
        Seis = 1 << 5,
        Sete = 1 << 6,
        Oito = 1 << 7,
        Nove = 1 << 8,
        Dez = 1 << 9,
        Onze = 1 << 10,
        Doze = 1 << 11,
        Treze = 1 << 12,
        Catorze = 1 << 13,
        Quinze = 1 << 14,
        Dezesseis = 1 << 15,
        Dezessete = 1 << 16,
        Dezoito = 1 << 17,

        /// <summary>
        /// The directional pad uses bits 18 to 21.
        /// </summary>
        DirecionalCima = 1 << 18,
        DirecionalBaixo = 1 << 19,
        DirecionalEsquerda = 1 << 20,
        DirecionalDireita = 1 << 21,

        /// <summary>
        /// The first stick uses bits 22 to 25 and the second uses bits 26 to 29, so every flag fits
        /// in a 32-bit int.
        /// </summary>
        AnalogicoUmCima = 1 << 22,
        AnalogicoUmBaixo = 1 << 23,
        AnalogicoUmEsquerda = 1 << 24,
        AnalogicoUmDireita = 1 << 25,

        AnalogicoDoisCima = 1 << 26,
        AnalogicoDoisBaixo = 1 << 27,
        AnalogicoDoisEsquerda = 1 << 28,
        AnalogicoDoisDireita = 1 << 29,
    }
}
