/*
 * Runs the state in which the character breaks out of a grab. On entry it forces the adversary
 * into AgarraoEmpurrado, and when the animation ends it goes back to Gingando. It also lists two
 * voice lines for the state.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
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
            
            // The adversary is switched from here, so both sides of the grab change state
            // together.
            adversario.ControladorEstados.TrocarEstado("AgarraoEmpurrado", 1); //1 - no mesmo frame
            // Only when the adversary is player one is its animation stepped once more right after
            // the switch.
            if(adversario.IndiceJogador == IndiceJogador.Um)
            {
                adversario.Sprite.ControladorAnimacoes.Update();
            }
            
            //Som de escapar para longe
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
        }

        public override void Update(int frameAtual)
        {
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1); //1 - mesmo frame
            }
        }
    }
}
