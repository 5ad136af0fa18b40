/*
 * Wall-recovery state for LucyB. On entry it removes control and faces her away from the left wall
 * or toward it. She is marked airborne with all motion cleared, and a jump sound and a voice line
 * play. When the animation ends, she moves to the high forward jump.
 */
using System;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.Cristiano.Estados;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados {
    public class EstadoRecuperandoParede : EstadoPersonagem {

        /// <summary>
        /// Pool of general lines, chosen uniformly by ReproduzirFala.
        /// </summary>
        private readonly FalaEstado[] falas = { 
            new FalaEstado("015", 4) // Co-você não pode me ensinar nada! Deu azar do Cristiano ter que prestar dinheiro pra mafia!    
        };

        private readonly FalaEstado falaLucy = new FalaEstado("041", 4); // A gente pode voar

        public EstadoRecuperandoParede(Personagem personagem) : base("RecuperandoParede", "RecuperaParede", personagem) {
        }

        protected override void OnInicializar() {
            personagem.EstaControlavel = false;

            // At or past the left wall's X she faces right; anywhere else she faces left.
            personagem.ViradoParaDireita = personagem.Posicao.X <= cenario.XParedeEsquerda;

            personagem.EstaNoChao = false;
            // All motion is zeroed so the recovery animation plays in place.
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();

            this.ReproduzirFala();
        }

        public override void Update(int frameAtual) {
            if (AnimacaoChegouAoFim()) {
                personagem.ControladorEstados.TrocarEstado("PulandoFrenteAlto", 1);
            }
        }

        private void ReproduzirFala() {
            // Against a PersonagemLucy opponent, the special line wins with a chance of 1 in
            // (falas.Length + 1). With one general line, Next(2) returns 0 half the time.
            // Otherwise, or against any other opponent, a general line is picked uniformly.
            if (adversario is PersonagemLucy && Servicos.Get<Random>().Next(this.falas.Length + 1) == 0) {
                personagem.ControladorFalas.ReproduzirFala(this.falaLucy);
            } else {
                int indiceFalaEscolhida = Servicos.Get<Random>().Next(this.falas.Length);
                FalaEstado falaEscolhida = this.falas[indiceFalaEscolhida];
                personagem.ControladorFalas.ReproduzirFala(falaEscolhida);
            }
        }
    }
}
