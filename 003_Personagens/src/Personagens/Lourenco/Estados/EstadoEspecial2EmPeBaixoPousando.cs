/*
 * Landing state after Lourenco's downward special. It is marked as special, corrects facing once
 * on entry, keeps the character uncontrollable for the whole animation, and then returns to the
 * idle stance.
 */
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados {
    public class EstadoEspecial2EmPeBaixoPousando : EstadoPersonagem {

        public EstadoEspecial2EmPeBaixoPousando(Personagem personagem) : base("Especial2EmPeBaixoPousando", "Especial02Fin01Chao", personagem) {
            Especial = true;
        }

        protected override void OnInicializar() {
            this.personagem.EstaControlavel = false;
            this.CorrigirLado(false);
        }

        public override void Update(int frameAtual) {
            if (AnimacaoChegouAoFim()) {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
