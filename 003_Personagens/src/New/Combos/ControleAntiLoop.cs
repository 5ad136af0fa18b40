using System.Collections.Generic;

namespace Zalvovo.TrafMinimal
{
    public class ControleAntiLoop
    {
        public const int QuantidadeGolpesSeguidosPorLoop = 2;
        public const int QuantidadeMaximaDeLoops = 3;
        public const int QuantidadeMaximaDeSequencias = 3;

        public List<SequenciaLoops> SequenciasLoops { get; private set; } 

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

        private readonly List<ReacaoGolpeCombo> nomesGolpesDoCombo = new List<ReacaoGolpeCombo>();

        public ControleAntiLoop()
        {
            SequenciasLoops = new List<SequenciaLoops>();
        }

        public void NovoGolpe(string nomeGolpe)
        {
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
