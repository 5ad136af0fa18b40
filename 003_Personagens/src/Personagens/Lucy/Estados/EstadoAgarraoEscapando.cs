/*
 * Handles this character breaking free from a grab. On entry the character is grounded and out of
 * control. The opponent is forced into "AgarraoEmpurrado", and two sounds play. When the animation
 * ends, it returns to "Gingando".
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoAgarraoEscapando : EstadoPersonagem
    {
        public EstadoAgarraoEscapando(Personagem personagem)
            : base("AgarraoEscapando", "AgarraoEscapa", personagem)
        {
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
                {
                    new FalaEstado("024", 4),
                    new FalaEstado("016", 4)
                };
        }

        protected override void OnInicializar()
        {
            personagem.EstaNoChao = true;
            personagem.EstaControlavel = false;
            // The opponent's state is changed from here. Escaping therefore depends on this state
            // being entered, and the opponent needs no input of its own.
            this.adversario.ControladorEstados.TrocarEstado("AgarraoEmpurrado", 1);

            // Hack para forçar a atualização da animação do adversário nesse mesmo frame em que se inicia esse estado.
            if (this.adversario.IndiceJogador == IndiceJogador.Um)
            {
                adversario.Sprite.ControladorAnimacoes.Update();
            }

            // Both sounds start on the same frame.
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Agarrao_Escape").Play();
        }

        public override void Update(int frameAtual)
        {
            if (this.AnimacaoChegouAoFim())
            {
                this.personagem.ControladorEstados.TrocarEstado("Gingando");
            }
        }
    }
}
