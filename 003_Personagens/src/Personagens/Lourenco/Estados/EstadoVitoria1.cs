/*
 * Victory pose with a single line that removes control on entry and sets ConcluiuPoseVitoria once
 * the frame counter equals 180.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoVitoria1 : EstadoPersonagem
    {
        #region Construtores
        public EstadoVitoria1(Personagem personagem) : base("Vitoria1", "Vitoria01", personagem) { }


        #endregion

        #region Métodos

        #region Overrides

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>()
                   {
                       new FalaEstado("003", 5)
                   };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual)
        {
            
            // The test is an equality, so the flag is set on that one frame and never cleared
            // here.
            if (frameAtual == 180)
            {
                personagem.ConcluiuPoseVitoria = true;
            }
        }
        #endregion

        #endregion
    }
}
