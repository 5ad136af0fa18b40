/*
 * Start of an air guard. Each frame it applies physics, switches to "DefenderNoArFim" once the
 * opponent's state is no longer an attack, and on reaching the floor switches to "Pousando" with a
 * landing spark and sound. A block switches to "DefenderNoArCiclo" and holds control off for 15
 * frames.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoDefenderNoArInicio : EstadoPersonagem
    {
        public EstadoDefenderNoArInicio(Personagem personagem)
            :
                base("DefenderNoArInicio", "DefesaAr00", personagem)
        {

        }

        /// <summary>
        /// Air attacks, wall jumps and the guard interrupt are the only ways out besides the
        /// automatic transitions.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
            {
                "Especial2NoAr",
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
            personagem.ControladorEstados.TrocarEstado("DefenderNoArCiclo", 1);

            // The type check guards the cast in case the switch did not leave the cycle state
            // current.
            if (personagem.ControladorEstados.EstadoAtual is EstadoDefenderNoArCiclo) {
                personagem.EstaControlavel = false;
                ((EstadoDefenderNoArCiclo)personagem.ControladorEstados.EstadoAtual).FramesParaFicarControlavel = 15;
            }

            // Advances the sprite's animation once within this call, after the state switch.
            personagem.Sprite.ControladorAnimacoes.Update();
        }

        public override void Update(int frameAtual)
        {
            // Physics runs before the checks below, so the floor test uses this frame's new
            // position.
            personagem.AtualizarFisica();

            // No return follows this switch, so the floor check below can still switch to
            // "Pousando" on the same frame.
            if (!((EstadoPersonagem)adversario.ControladorEstados.EstadoAtual).DeAtaque)
                personagem.ControladorEstados.TrocarEstado("DefenderNoArFim", 1);

            // A Y below the floor height means the character is still in the air.
            if (personagem.Posicao.Y < cenario.AlturaChao) {
                return;
            }
            personagem.ControladorEstados.TrocarEstado("Pousando", 1);
            // Spark and sound are emitted once, on the frame the character reaches the floor.
            telaLuta.InserirSpark(new Sparks.Pouso(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }
    }
}
