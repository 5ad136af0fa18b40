/*
 * Victory pose state: control is removed on entry, ConcluiuPoseVitoria is set at frame 180, and
 * GerarFalasEstado supplies a single FalaEstado.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados {
    public class EstadoVitoria2 : EstadoPersonagem {

        public EstadoVitoria2(Personagem personagem) : base("Vitoria2", "XVitoria02", personagem) {
            
        }

        protected override IList<FalaEstado> GerarFalasEstado() {
            return new List<FalaEstado> {
				new FalaEstado("043", 5)
			};
        }

        protected override void OnInicializar() {
            this.personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual) {
            // Only frame 180 sets the flag, so it cannot be raised earlier in the pose.
            if ( frameAtual == 180 ) {
                this.personagem.ConcluiuPoseVitoria = true;
            }
        }
    }
}
