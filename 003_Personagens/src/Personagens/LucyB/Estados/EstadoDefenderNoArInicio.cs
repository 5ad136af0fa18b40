/*
 * Opening of an air block. Blocking a hit moves the character to "DefenderNoArCiclo", where a
 * 15-frame stun countdown starts. Each frame it steps physics, ends the block with
 * "DefenderNoArFim" once the opponent's state is no longer DeAtaque, and switches to "Pousando"
 * with a spark and landing sound on reaching the floor.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados {
    public class EstadoDefenderNoArInicio : EstadoPersonagem {

        public EstadoDefenderNoArInicio(Personagem personagem) : base("DefenderNoArInicio", "DefesaAr00", personagem) {
            // nenhum
        }

        protected override System.Collections.Generic.ICollection<string> GerarIdsProximasAcoesPossiveis() {
            return new List<string> { "Especial1NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr", "TrafNoAr", "PuloParedeDaDireita", "PuloParedeDaEsquerda", "DefenderNoArInterromper" };
        }

        protected override void OnDefendendo() {
            this.personagem.ControladorEstados.TrocarEstado("DefenderNoArCiclo", 1);

            // The type test guards the cast; the stun is only set when the switch actually left
            // EstadoDefenderNoArCiclo current.
            if ( this.personagem.ControladorEstados.EstadoAtual is EstadoDefenderNoArCiclo ) {
                this.personagem.EstaControlavel = false;
                ((EstadoDefenderNoArCiclo) this.personagem.ControladorEstados.EstadoAtual).FramesParaFicarControlavel = 15;
            }

            // The animation is advanced once right after the switch.
            this.personagem.Sprite.ControladorAnimacoes.Update();
        }

        public override void Update(int frameAtual) {
            this.personagem.AtualizarFisica();

            // Both exit checks run in the same Update, so when both hold, the "Pousando" switch is
            // requested after "DefenderNoArFim".
            if ( !((EstadoPersonagem) this.adversario.ControladorEstados.EstadoAtual).DeAtaque ) {
                this.personagem.ControladorEstados.TrocarEstado("DefenderNoArFim", 1);
            }

            if ( this.personagem.Posicao.Y >= this.cenario.AlturaChao ) {
                this.personagem.ControladorEstados.TrocarEstado("Pousando", 1);
                this.telaLuta.InserirSpark(new Pouso(this.personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
