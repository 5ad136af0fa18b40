/*
 * Runs the escape from a grab. On entry it marks the character grounded and not controllable,
 * forces the opponent into "AgarraoEmpurrado", and plays two sounds. It then waits for the escape
 * animation to finish before switching to "Gingando".
 */
using System.Collections.Generic;
using Zalvovo.Ecs;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.Engine;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoAgarraoEscapando : EstadoPersonagem
    {
        public EstadoAgarraoEscapando(Personagem personagem) : base("AgarraoEscapando", "AgarraoEscapa", personagem)
        {
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
            {
                new FalaEstado("AFASTE-SE2", 4),
                new FalaEstado("AFASTE-SE3", 4)
            };
        }

        protected override void OnInicializar()
        {
            this.personagem.EstaNoChao = true;
            this.personagem.EstaControlavel = false;

            // The opponent's state is switched from here. When the opponent is player one, its
            // animation controller is also updated once straight after the switch.
            this.adversario.ControladorEstados.TrocarEstado("AgarraoEmpurrado", 1);
            if (this.adversario.IndiceJogador == IndiceJogador.Um)
            {
                this.adversario.Sprite.ControladorAnimacoes.Update();
            }

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Agarrao_Escape").Play();
        }

        public override void Update(int frameAtual)
        {
            // Update only checks whether the animation has ended; it runs no physics step of its
            // own.
            if (this.AnimacaoChegouAoFim()) this.personagem.ControladorEstados.TrocarEstado("Gingando", 1);
        }
    }
}
