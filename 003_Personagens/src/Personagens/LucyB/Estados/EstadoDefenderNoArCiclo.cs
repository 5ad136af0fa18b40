using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;
using Zalvovo.Engine;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados {

    public class EstadoDefenderNoArCiclo : EstadoPersonagem {

        public EstadoDefenderNoArCiclo(Personagem personagem) : base("DefenderNoArCiclo", "DefesaAr01", personagem) {
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis() {
            return new List<string> {
                "Especial1NoAr", // Estado do ataque "Mortal de Boca"
                "TrafBaixoNoAr", // Estado do ataque "Amassa Balde"
                "TrafFrenteNoAr", // Estado do ataque "Banana"
                "TrafTrasNoAr", // Estado do ataque "Chocalho"
                "TrafNoAr", // Estado do ataque "Sai da Frente que eu quero passar"
                "PuloParedeDaDireita", // Estado do pulo da direita pra esquerda
                "PuloParedeDaEsquerda", // Estado do pulo da esquerda pra direita
                "DefenderNoArInterromper" // Estado que apenas interrompe a defesa no ar
            };
        }

        protected override void OnInicializar() {
            // Unlike the standing cycle, no stun is carried over, and controllability is left as
            // the previous state set it.
            FramesParaFicarControlavel = 0;
        }

        public int FramesParaFicarControlavel { get; set; }

        protected override void OnDefendendo() {
            personagem.EstaControlavel = false;
            FramesParaFicarControlavel = 15;
        }

        public override void Update(int frameAtual) {
            if (FramesParaFicarControlavel > 0) {
                FramesParaFicarControlavel -= 1;

                if (FramesParaFicarControlavel == 0) {
                    personagem.EstaControlavel = true;
                }
            }

            personagem.AtualizarFisica();

            // Both checks run in the same update. On a frame where both hold, two swaps are
            // requested and Pousando is the later one.
            if (!((EstadoPersonagem)adversario.ControladorEstados.EstadoAtual).DeAtaque) {
                personagem.ControladorEstados.TrocarEstado("DefenderNoArFim", 1);
            }


            if (personagem.Posicao.Y >= cenario.AlturaChao) {
                personagem.ControladorEstados.TrocarEstado("Pousando", 1);

                // The spark and the sound play only on the landing frame.
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
