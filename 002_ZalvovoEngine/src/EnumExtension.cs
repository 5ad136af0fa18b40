/*
 * Bit-flag helpers for any enum, working on the value widened to long.
 */
using System;

namespace Zalvovo.Engine
{
    public static class EnumExtension
    {
        public static T AdicionarFlag<T>(this T valor, T flag) where T : struct, Enum
        {
            return (T)Enum.ToObject(typeof(T), Convert.ToInt64(valor) | Convert.ToInt64(flag));
        }

        public static bool PossuiFlag<T>(this T valor, T flag) where T : struct, Enum
        {
            long bitsFlag = Convert.ToInt64(flag);
            // Every bit of flag must be set, so a zero flag always matches.
            return (Convert.ToInt64(valor) & bitsFlag) == bitsFlag;
        }

        public static T FlagUnicaPorIndice<T>(int indice) where T : struct, Enum
        {
            return (T)Enum.ToObject(typeof(T), 1L << indice);
        }

        public static bool CompostoPorCombinacoes<T>(T valor) where T : struct, Enum
        {
            long bits = Convert.ToInt64(valor);
            // Clearing the lowest set bit leaves something only when two or more bits are set: 6
            // gives 4, so true; 4 gives 0, so false.
            return (bits & (bits - 1)) != 0;
        }
    }
}
