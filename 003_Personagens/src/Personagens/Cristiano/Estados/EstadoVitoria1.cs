/*
 * Holds Cristiano's first victory pose. Control is removed on entry and two FrameEstado lines are
 * registered. At frame 180 ConcluiuPoseVitoria is set, and the state never switches away by
 * itself.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoVitoria1 : EstadoPersonagem
    {
        public EstadoVitoria1(Personagem personagem) : base("Vitoria1", "Vitoria01", personagem) { }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
						{
								new FalaEstado("AMEM", 5),
								new FalaEstado("NAOQUERIAFAZERISSO", 5)
						};
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == 180)
                personagem.ConcluiuPoseVitoria = true;
        }
    }
}
