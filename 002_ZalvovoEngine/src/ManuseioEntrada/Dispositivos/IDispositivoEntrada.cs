/*
 * Declares an input device that is refreshed by Update and queried for the pressed or released
 * state of inputs given as any enum value.
 */
using System;

namespace Zalvovo.Engine.ManuseioEntrada.Dispositivos
{
    public interface IDispositivoEntrada
    {
        void Update();

        bool EntradaFoiPressionadaAgora(Enum enumEntrada);
        bool EntradaEstaPressionada(Enum enumEntrada);
        bool EntradaFoiLiberadaAgora(Enum enumEntrada);
        bool EntradaEstaLiberada(Enum enumEntrada);
    }
}
