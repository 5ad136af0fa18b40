/*
 * Grab-escape state for Lourenco. On entry it pins the character to the ground, removes control,
 * pushes the opponent into the pushed-away grab state and plays two sounds. It returns to the idle
 * stance when the animation ends.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados {

    public class EstadoAgarraoEscapando : EstadoPersonagem {

        public EstadoAgarraoEscapando(Personagem personagem) : base("AgarraoEscapando", "AgarraoEscapa", personagem) {
        }

        protected override IList<FalaEstado> GerarFalasEstado() {
            return new List<FalaEstado> { new FalaEstado("143", 4) }; // Hit forte nas costas
        }

        protected override void OnInicializar() {
            personagem.EstaNoChao = true;
            personagem.EstaControlavel = false;
            // The opponent changes state from inside this state's start-up, so both characters
            // enter the escape on the same frame.
            this.adversario.ControladorEstados.TrocarEstado("AgarraoEmpurrado", 1);
            // The opponent's sprite animation is advanced at once only when that opponent is
            // player one.
            if (this.adversario.IndiceJogador == IndiceJogador.Um) {
                this.adversario.Sprite.ControladorAnimacoes.Update();
            }

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Agarrao_Escape").Play();
        }

        public override void Update(int frameAtual) {
            if (AnimacaoChegouAoFim()) {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
