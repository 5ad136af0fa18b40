/*
 * Victory pose state that takes control away on entry and marks the pose as finished when the
 * frame counter hits 180, with two possible lines from GerarFalasEstado.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoVitoria2 : EstadoPersonagem
    {
        #region Construtores
        public EstadoVitoria2(Personagem personagem) : base("Vitoria2", "Vitoria02", personagem) { }


        #endregion

        #region Métodos

        #region Overrides
        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>()
                   {
                       new FalaEstado("MEPERDOEPORESTAVIOLENCIA2", 5),
                       new FalaEstado("POBRE ALMA", 5)
                   };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual)
        {
            // Only the exact value 180 sets the flag; a counter that skips 180 leaves
            // ConcluiuPoseVitoria unset.
            if (frameAtual == 180)
            {
                personagem.ConcluiuPoseVitoria = true;
            }
        }
        #endregion

        #endregion
    }
}
