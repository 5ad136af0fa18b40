/*
 * Lourenco's first phase of an aerial block. Each frame it steps physics, moves to
 * "DefenderNoArFim" once the opponent's state is no longer an attack, and moves to "Pousando" with
 * a landing spark and sound on reaching the floor. When a block happens, OnDefendendo hands over
 * to the "DefenderNoArCiclo" state and sets it up.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    using System.Collections.Generic;
    using Zalvovo.Engine;
    using Zalvovo.TrafMinimal.Jogabilidade;
    using Zalvovo.TrafMinimal.New;
    using Zalvovo.TrafMinimal.Sparks;

    public class EstadoDefenderNoArInicio : EstadoPersonagem
    {
        public EstadoDefenderNoArInicio(Personagem personagem) : base("DefenderNoArInicio", "DefesaAr00", personagem)
        {
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "Especial1NoAr",
                "TrafBaixoNoAr",
                "TrafFrenteNoAr",
                "TrafTrasNoAr",
                "TrafNoAr",
                "PuloParedeDaDireita",
                "PuloParedeDaEsquerda",
                "DefenderNoArInterromper"
            };
        }

        protected override void OnDefendendo()
        {
            this.personagem.ControladorEstados.TrocarEstado("DefenderNoArCiclo");

            // The current state is checked to be the cycle state before it is cast, so its setup
            // runs only when the switch actually produced that state.
            if (this.personagem.ControladorEstados.EstadoAtual is EstadoDefenderNoArCiclo)
            {
                // FramesParaFicarControlavel is set to 15 on the new cycle state.
                this.personagem.EstaControlavel = false;
                ((EstadoDefenderNoArCiclo) this.personagem.ControladorEstados.EstadoAtual).FramesParaFicarControlavel = 15;
                // The new state's animation is advanced one step within this same call.
                this.personagem.Sprite.ControladorAnimacoes.Update();
            }
        }

        public override void Update(int frameAtual)
        {
            this.personagem.AtualizarFisica();

            var estadoDoAdversario = (EstadoPersonagem) this.adversario.ControladorEstados.EstadoAtual;
            // Both exits can trigger in the same frame. The floor check runs last, so a landing
            // overrides the switch to DefenderNoArFim.
            if (!estadoDoAdversario.DeAtaque)
            {
                this.personagem.ControladorEstados.TrocarEstado("DefenderNoArFim");
            }

            // Y grows downward, so a position at or beyond AlturaChao means the character has
            // reached the floor.
            if (this.personagem.Posicao.Y >= this.cenario.AlturaChao)
            {
                this.personagem.ControladorEstados.TrocarEstado("Pousando");

                this.telaLuta.InserirSpark(new Pouso(this.personagem), New.PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
