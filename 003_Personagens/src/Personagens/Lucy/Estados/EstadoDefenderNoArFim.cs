/*
 * Plays DefesaAr02 in the air. The control flag is left as the previous state set it, physics
 * advances each frame, and on reaching the ground the state switches to "Pousando" with a landing
 * spark and sound.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.Engine;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoDefenderNoArFim : EstadoPersonagem
    {
        public EstadoDefenderNoArFim(Personagem personagem)
            : base("DefenderNoArFim", "DefesaAr02", personagem)
        {
        
        }

        //-----

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string> { "Especial2NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr", "TrafNoAr", "PuloParedeDaDireita", "PuloParedeDaEsquerda", "DefenderNoArCiclo" };
        }

        //-----

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            // Only landing leaves this state; the end of the animation is never checked here. Y at
            // or beyond AlturaChao counts as landed.
            if (personagem.Posicao.Y < cenario.AlturaChao)
                return;

            personagem.ControladorEstados.TrocarEstado("Pousando");

            telaLuta.InserirSpark(new Sparks.Pouso(personagem), New.PosicaoNaCamada.Frente);

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }
    }
}
