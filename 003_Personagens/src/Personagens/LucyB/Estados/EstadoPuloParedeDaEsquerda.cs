/*
 * LucyB's jump off the left wall. On entry it forces a right-facing, airborne character without
 * control, and nothing happens before FrameImpulso. On that frame control returns, the jump
 * impulse and gravity are applied, and a wall-jump spark and sound play. From then on physics
 * advances every frame until the character reaches AlturaChao, when it switches to Pousando with a
 * landing spark and the landing sound.
 */
namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados {
    using System.Collections.Generic;
    using Jogabilidade;
    using Zalvovo.Engine;
    using Zalvovo.TrafMinimal.New;
    using Som;
    using Sparks;
    using Microsoft.Xna.Framework;

    public class EstadoPuloParedeDaEsquerda : EstadoPersonagem {
        public EstadoPuloParedeDaEsquerda(Personagem personagem) : base("PuloParedeDaEsquerda", "PuloCantoTela", personagem) { }

        private float Gravidade { get { return Constantes.LucyB.Float("PuloParedeDaEsquerda.Gravidade"); } }
        private float ImpulsoHorizontal { get { return Constantes.LucyB.Float("PuloParedeDaEsquerda.ImpulsoHorizontal"); } }
        private float ImpulsoVertical { get { return Constantes.LucyB.Float("PuloParedeDaEsquerda.ImpulsoVertical"); } }

        private int FrameImpulso { get { return Constantes.LucyB.Int("PuloParedeDaEsquerda.FrameImpulso"); } }

        protected override IList<FalaEstado> GerarFalasEstado() {
            return new List<FalaEstado> { new FalaEstado("014", 1) };
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis() {
            return new List<string> { "Especial1NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr", "TrafNoAr", "DefenderNoAr" };
        }

        protected override void OnInicializar() {
            personagem.EstaControlavel = false;
            // Facing is forced to the right whatever it was before.
            personagem.ViradoParaDireita = true;
            personagem.EstaNoChao = false;
        }

        public override void Update(int frameAtual) {
            // Before the impulse frame physics isn't stepped, so this state doesn't move the
            // character.
            if (frameAtual < FrameImpulso) return;
            if (frameAtual == FrameImpulso) {
                // Control returns only here, so the air actions listed above that require control
                // can't fire before the impulse.
                personagem.EstaControlavel = true;
                personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade, true);
                telaLuta.InserirSpark(new PuloParede(personagem.Posicao, true), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
            }
            personagem.AtualizarFisica();
            //se pisar no chao
            if (personagem.Posicao.Y < cenario.AlturaChao) return;
            personagem.ControladorEstados.TrocarEstado("Pousando", 1);
            telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }
    }
}
