/*
 * Spreads a number of pause frames over a window of frames and then releases them one pause point
 * at a time. The constructor builds the pause points, and Update is called once per frame to drain
 * them in order.
 */
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.New
{
    public class SlowMotion
    {
        public bool Encerrou { get; private set; }

        private readonly List<PontoPausa> pontosPausa = new List<PontoPausa>();

        public SlowMotion(int totalFrames, int inicioPausa, int fimPausa)
        {
            var intervaloAconteceSlow = fimPausa - inicioPausa + 1;

            // If the window is no wider than totalFrames, no points are built: Update then always
            // returns Nada and Encerrou stays false.
            if (intervaloAconteceSlow <= totalFrames) return;

            var comecoDislocado = fimPausa - totalFrames;
            // This equals the window width minus totalFrames, so it is at least 1 here and the
            // division below cannot divide by zero.
            var comecoAvancaPausa = comecoDislocado - inicioPausa + 1;
            // Example: totalFrames 7, inicioPausa 0, fimPausa 9 gives a width of 10, so 3 points;
            // 7 / 3 = 2 with 1 left over, so the first point gets one extra.
            var incrementoPausa = totalFrames / comecoAvancaPausa;
            var restantes = totalFrames % comecoAvancaPausa;

            for (var i = 0; i < comecoAvancaPausa; i++)
            {
                var pausa = new PontoPausa(incrementoPausa);
                if(restantes > 0)
                {
                    pausa.Duracao += 1;
                    restantes--;
                }
                pontosPausa.Add(pausa);
            }
        }

        public ResultadoSlowMotion Update()
        {
            if (pontosPausa.Count == 0)
                return ResultadoSlowMotion.Nada;

            // A point of duration d gives d DecrementouPausa results and then one AvancouPonto as
            // it is removed.
            if (pontosPausa[0].Duracao == 0)
            {
                pontosPausa.RemoveAt(0);
                if (pontosPausa.Count == 0)
                    Encerrou = true;

                return ResultadoSlowMotion.AvancouPonto;
            }

            pontosPausa[0].Duracao--;

            return ResultadoSlowMotion.DecrementouPausa;
        }
    }
}
