/*
 * Watches the names of the moves in a combo, split into consecutive pairs, and records when the
 * same pair recurs. NovoGolpe appends a name and, on every second name, matches the newest pair
 * against existing sequences or opens a new sequence from an earlier equal pair. AtingiuLimite
 * turns true once any sequence holds three pairs, and Resetar clears both the names and the
 * sequences.
 */
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal
{
    public class ControleAntiLoop
    {
        public const int QuantidadeGolpesSeguidosPorLoop = 2;
        public const int QuantidadeMaximaDeLoops = 3;
        public const int QuantidadeMaximaDeSequencias = 3;

        public List<SequenciaLoops> SequenciasLoops { get; private set; } 

        /// <summary>
        /// Tests for exactly three loops, so a sequence that got a fourth would stop counting;
        /// IdentificadorCombos.Update resets as soon as this is true.
        /// </summary>
        public bool AtingiuLimite
        {
            get
            {
                foreach (var sequenciaLoop in SequenciasLoops)
                {
                    if (sequenciaLoop.Loops.Count == QuantidadeMaximaDeLoops)
                        return true;
                }

                return false;
            }
        }

        private readonly List<string> nomesGolpesDoCombo = new List<string>();

        public ControleAntiLoop()
        {
            SequenciasLoops = new List<SequenciaLoops>();
        }

        public void NovoGolpe(string nomeGolpe)
        {
            nomesGolpesDoCombo.Add(nomeGolpe);

            // Odd counts return early, so pairs are only ever formed from positions 0-1, 2-3 and
            // so on.
            if (nomesGolpesDoCombo.Count % QuantidadeGolpesSeguidosPorLoop != 0)
            {
                return;
            }

            // Example: after the names A, B, A, B the count is 4, so the new loop holds indices 2
            // and 3, that is [A,B].
            var loop = CriarLoop(nomesGolpesDoCombo.Count - QuantidadeGolpesSeguidosPorLoop);

            // A pair matching a sequence's base is appended to it. A third [A,B] after the example
            // brings that sequence to three loops and trips AtingiuLimite.
            foreach (var sequenciaLoops in SequenciasLoops)
            {
                if (sequenciaLoops.LoopBase.Equivalentes(loop))
                {
                    sequenciaLoops.Loops.Add(loop);
                    return;
                }
            }

            // Once three sequences exist, new patterns are dropped, though matches to existing
            // sequences were still added above.
            if (SequenciasLoops.Count == QuantidadeMaximaDeSequencias)
            {
                return;
            }

            // Scans the earlier even-aligned pairs before the new one. In the A, B, A, B example,
            // i = 0 gives [A,B], which equals the new loop, so a sequence opens holding both
            // pairs. Only the first earlier match is used.
            for (int i = 0; i < loop.Golpes[0].IndiceGolpe; i += QuantidadeGolpesSeguidosPorLoop)
            {
                var loopAnterior = CriarLoop(i);

                if (loopAnterior.Equivalentes(loop))
                {
                    var sequenciaLoops = new SequenciaLoops { LoopBase = loopAnterior };
                    sequenciaLoops.Loops.Add(loopAnterior);
                    sequenciaLoops.Loops.Add(loop);
                    SequenciasLoops.Add(sequenciaLoops);
                    return;
                }
            }
        }

        /// <summary>
        /// Copies QuantidadeGolpesSeguidosPorLoop consecutive names from the given index and keeps
        /// each name's position; callers pass only ranges that already exist.
        /// </summary>
        private Loop CriarLoop(int indicePrimeiroGolpe)
        {
            var loop = new Loop();

            for (int i = indicePrimeiroGolpe; i < indicePrimeiroGolpe + QuantidadeGolpesSeguidosPorLoop; i++)
            {
                loop.Golpes.Add(new GolpeLoop { NomeGolpe = nomesGolpesDoCombo[i], IndiceGolpe = i });
            }

            return loop;
        }

        public void Resetar()
        {
            nomesGolpesDoCombo.Clear();
            SequenciasLoops.Clear();
        }
    }

    public class SequenciaLoops
    {
        public Loop LoopBase { get; set; }
        public List<Loop> Loops { get; set; }

        public SequenciaLoops()
        {
            Loops = new List<Loop>();
        }
    }

    public class Loop
    {
        public List<GolpeLoop> Golpes { get; private set; }

        public Loop()
        {
            Golpes = new List<GolpeLoop>();
        }

        /// <summary>
        /// The comparison is order-sensitive and checks names only, never indices. [A,B] at 0 and
        /// [A,B] at 2 are equivalent, while [B,A] is not.
        /// </summary>
        public bool Equivalentes(Loop loopComparacao)
        {
            if (Golpes.Count != loopComparacao.Golpes.Count)
            {
                return false;
            }

            for (int i = 0; i < Golpes.Count; i++)
            {
                if (Golpes[i].NomeGolpe != loopComparacao.Golpes[i].NomeGolpe)
                {
                    return false;
                }
            }

            return true;
        }
    }

    public class GolpeLoop
    {
        public string NomeGolpe { get; set; }
        public int IndiceGolpe { get; set; }
    }

    public class GolpoCombo
    {
        public string NomeGolpe { get; set; }
        public int SequencialEstadoAtacante { get; set; }
    }
}
