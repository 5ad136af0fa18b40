using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados {

    /// <summary>
    /// Backward finisher of Lourenco's second special, an attacking special state. A Carcara spark
    /// is spawned at FrameEfeito and the character is launched at FrameImpulso. The state then
    /// follows the arc until the floor is reached. Tuning values are re-read from the Lourenco
    /// constants on every access. The carcara field ties the spark to the character: Update moves
    /// it along while airborne, and Finalizar detaches it. On landing, the facing flips and the
    /// forward landing state takes over.
    /// </summary>
    public class EstadoEspecial2EmPeTras : EstadoPersonagem {
        public EstadoEspecial2EmPeTras(Personagem personagem) : base("Especial2EmPeTras", "Especial02Fin03", personagem) {
            Especial = true;
        }

        private float Gravidade { get { return Constantes.Lourenco.Float("Especial2EmPeTras.Gravidade"); } }
        private float ImpulsoHorizontal { get { return Constantes.Lourenco.Float("Especial2EmPeTras.ImpulsoHorizontal"); } }
        private float ImpulsoVertical { get { return Constantes.Lourenco.Float("Especial2EmPeTras.ImpulsoVertical"); } }
        private float AtritoVertical { get { return Constantes.Lourenco.Float("Especial2EmPeTras.AtritoVertical"); } }
        private float AtritoHorizontal { get { return Constantes.Lourenco.Float("Especial2EmPeTras.AtritoHorizontal"); } }
        private int FrameImpulso { get { return Constantes.Lourenco.Int("Especial2EmPeTras.FrameImpulso"); } }
        private int FrameEfeito { get { return Constantes.Lourenco.Int("Especial2EmPeTras.FrameEfeito"); } }

        public override bool DeAtaque { get { return true; } }

        protected override IList<FalaEstado> GerarFalasEstado() {
            return new List<FalaEstado> { new FalaEstado("024", 4) };
        }

        protected override void OnInicializar() {
            this.personagem.EstaControlavel = false;
            // Only friction is set on entry; velocity and gravity wait for FrameImpulso.
            this.personagem.Atrito = new Vector2(this.AtritoHorizontal, this.AtritoVertical);
        }

        /// <summary>
        /// Holds the spark spawned at FrameEfeito while this state runs; it is null before the
        /// spawn and after Finalizar releases it.
        /// </summary>
        private Carcara carcara;
        public override void Finalizar() {
            // On exit the spark switches animation and is left at the character's last position.
            // The field is then cleared so a later exit does not touch the spark again.
            if (carcara != null) {
                carcara.TrocarAnimacao();
                carcara.Posicao = this.personagem.Posicao;
                carcara = null;
            }
        }

        public override void Update(int frameAtual) {
            if (frameAtual == this.FrameEfeito) {
                // The spark is given the opposite of the character's current facing.
                this.carcara = new Carcara(this.personagem, !this.personagem.ViradoParaDireita);
                telaLuta.InserirSpark(this.carcara, PosicaoNaCamada.Tras);

                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Chamas").Play();
            }

            if (frameAtual == this.FrameImpulso) {
                // Launch with this move's own gravity as the last physics value; the friction set
                // on entry is not passed here.
                personagem.AplicarFisica(this.ImpulsoHorizontal, this.ImpulsoVertical, 0, 0, 0, this.Gravidade, true);
            }

            // Physics runs after the spawn and launch checks, so the launch frame already moves
            // the character.
            personagem.AtualizarFisica();

            // The floor is reached when Y is at or beyond AlturaChao. The character is stopped and
            // snapped to the floor. Facing is then flipped before the forward landing state
            // starts.
            if (personagem.Posicao.Y >= cenario.AlturaChao) {
                personagem.EstaNoChao = true;
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);
                personagem.ViradoParaDireita = !personagem.ViradoParaDireita;
                personagem.ControladorEstados.TrocarEstado("Especial2EmPeFrentePousando", 1);
            } else if (carcara != null) {
                carcara.Posicao = personagem.Posicao;
            }
        }

        protected override void OnAcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque) {
            // A body hit sets the opponent's burn counter to 50 frames; a second hit resets it to
            // 50 rather than adding to it.
            adversario.FramesPegandoFogo = 50;
        }
    }
}
