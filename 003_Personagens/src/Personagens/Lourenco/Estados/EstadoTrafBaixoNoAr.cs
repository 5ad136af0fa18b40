/*
 * Lourenco's downward air attack. On entry it raises gauge by 10 and applies configured friction.
 * All motion stops at FrameZerarFisica, and the character is relaunched at FrameImpulso with this
 * move's gravity. When the floor is reached it switches to the landing state. After
 * PrimeiroFrameCancel it may be cancelled into four other air attacks. Tuning numbers are read
 * from the Lourenco constants each time they are used.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados {

    public class EstadoTrafBaixoNoAr : EstadoPersonagem {

        public EstadoTrafBaixoNoAr(Personagem personagem) : base("TrafBaixoNoAr", "ArBotaoBaixo", personagem) {
        }

        private float Gravidade { get { return Constantes.Lourenco.Float("TrafBaixoNoAr.Gravidade"); } }
        private float ImpulsoHorizontal { get { return Constantes.Lourenco.Float("TrafBaixoNoAr.ImpulsoHorizontal"); } }
        private float ImpulsoVertical { get { return Constantes.Lourenco.Float("TrafBaixoNoAr.ImpulsoVertical"); } }
        private float AtritoVertical { get { return Constantes.Lourenco.Float("TrafBaixoNoAr.AtritoVertical"); } }
        private float AtritoHorizontal { get { return Constantes.Lourenco.Float("TrafBaixoNoAr.AtritoHorizontal"); } }
        private int PrimeiroFrameCancel { get { return Constantes.Lourenco.Int("TrafBaixoNoAr.PrimeiroFrameCancel"); } }
        private int FrameZerarFisica { get { return Constantes.Lourenco.Int("TrafBaixoNoAr.FrameZerarFisica"); } }
        private int FrameImpulso { get { return Constantes.Lourenco.Int("TrafBaixoNoAr.FrameImpulso"); } }

        public override bool DeAtaque { get { return true; } }

        protected override IList<FalaEstado> GerarFalasEstado() {
            return new List<FalaEstado> {
                new FalaEstado("034", 2),
                new FalaEstado("035", 2),
                new FalaEstado("036", 2),
                new FalaEstado("037", 2),
                new FalaEstado("041", 2),
                new FalaEstado("044", 2),
                new FalaEstado("057", 2)
            };
        }

        public override bool PodeCancelarNesteFrame(int frame) {
            // The comparison is strict and has no upper bound: with PrimeiroFrameCancel at 8,
            // frame 8 cannot cancel, while frame 9 and every later frame can.
            return frame > PrimeiroFrameCancel;
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis() {
            return new List<string> {
                "Especial1NoAr", // Estado do ataque "Mortalha"
                "TrafFrenteNoAr", // Estado do ataque "Victor Causador de Acidentes"
                "TrafTrasNoAr", // Estado do ataque "Como um Passaro"
                "TrafNoAr", // Estado do ataque "Servida"
            };
        }

        public override void Finalizar() {
            // Friction set on entry is always cleared on exit.
            personagem.Atrito = Vector2.Zero;
            // When leaving in mid-air, for example through a cancel, only the vertical
            // acceleration is replaced by this move's gravity; the horizontal part is kept.
            if (!personagem.EstaNoChao) {
                personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, this.Gravidade);
            }
        }

        protected override void OnInicializar() {
            this.personagem.EstaControlavel = false;
            this.personagem.Atrito = new Vector2(this.AtritoHorizontal, this.AtritoVertical);
            // Gauge is added once per entry, before the attack has hit anything.
            this.personagem.Gana += 10;
        }

        public override void Update(int frameAtual) {
            // Physics advances before the frame checks, so a stop or impulse applied on a frame
            // moves the character from the next update on. The floor test below uses the freshly
            // updated position.
            personagem.AtualizarFisica();

            // If FrameZerarFisica and FrameImpulso are the same frame, the stop runs first and the
            // impulse overwrites it.
            if (frameAtual == this.FrameZerarFisica) {
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            }

            if (frameAtual == this.FrameImpulso) {
                personagem.AplicarFisica(this.ImpulsoHorizontal, this.ImpulsoVertical, 0, 0, 0, this.Gravidade, true);

                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }

            // The floor test runs on every frame, not only after the impulse.
            if (personagem.Posicao.Y >= cenario.AlturaChao) {
                personagem.EstaNoChao = true;
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                // Y is clamped to AlturaChao so the landing state starts exactly on the floor,
                // whatever overshoot the last physics step produced.
                personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);
                personagem.ControladorEstados.TrocarEstado("TrafBaixoNoArPousando", 1);

                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
