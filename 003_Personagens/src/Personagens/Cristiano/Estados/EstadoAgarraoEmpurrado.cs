/*
 * Stagger after being pushed out of a grab. It forces the character grounded, uncontrollable and
 * still, steps physics each frame, and returns to "Gingando" when the animation ends.
 */
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados {
    public class EstadoAgarraoEmpurrado : EstadoPersonagem {

        public EstadoAgarraoEmpurrado(Personagem personagem) : base("AgarraoEmpurrado", "Defesa03Quebra", personagem) {
            
        }

        protected override void OnInicializar() {
            personagem.EstaNoChao = true;
            personagem.EstaControlavel = false;
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
        }

        public override void Update(int frameAtual) {
            this.personagem.AtualizarFisica();
            if ( this.AnimacaoChegouAoFim() ) {
                this.personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
