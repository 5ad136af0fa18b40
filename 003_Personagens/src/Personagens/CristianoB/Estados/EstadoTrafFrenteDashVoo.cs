/*
 * Forward air dash for flight. Entry locks control and adds 10 Gana but leaves the incoming
 * velocity and acceleration untouched. At FrameCair a sound plays and vertical acceleration
 * becomes Gravidade so the fall begins. Physics steps every frame. On reaching floor height it
 * switches to "Pousando", adds a front-layer Pouso spark and plays the landing sound.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes;
using Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados {
    public class EstadoTrafFrenteDashVoo : EstadoPersonagem {

        #region Construtores

        public EstadoTrafFrenteDashVoo(Personagem personagem)
            : base("TrafFrenteDashVoo", "XTrafArFrenteDash", personagem) {
            // nenhum
        }

        #endregion

        #region Propriedades

        private float Gravidade {
            get { return New.Constantes.CristianoB.Float("TrafFrenteDashVoo.Gravidade"); }
        }

        private int PrimeiroFrameCancel {
            get { return New.Constantes.CristianoB.Int("TrafFrenteDashVoo.PrimeiroFrameCancel"); }
        }

        private int UltimoFrameCancel {
            get { return New.Constantes.CristianoB.Int("TrafFrenteDashVoo.UltimoFrameCancel"); }
        }

        private int FrameCair {
            get { return New.Constantes.CristianoB.Int("TrafFrenteDashVoo.FrameCair"); }
        }


        public override bool DeAtaque {
            get { return true; }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Both bounds are exclusive: with PrimeiroFrameCancel 5 and UltimoFrameCancel 12, only
        /// frames 6 through 11 may cancel.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame) {
            return frame > this.PrimeiroFrameCancel && frame < this.UltimoFrameCancel;
        }

        protected override System.Collections.Generic.ICollection<string> GerarIdsProximasAcoesPossiveis() {
            // Unlike EstadoTrafBaixoNoAr, this list includes "TrafBaixoNoAr", so the dash can
            // chain into the down attack.
            return new List<string> { "Especial1NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr", "IniciarVoo", "TrafNoAr" };
        }

        protected override void OnInicializar() {
            this.personagem.EstaControlavel = false;
            this.personagem.Gana += 10;
        }

        public override void Update(int frameAtual) {
            // Before FrameCair the vertical acceleration keeps whatever value it had on entry.
            bool terminouDash = frameAtual == this.FrameCair;
            if ( terminouDash ) {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
                // Only the Y component changes; horizontal acceleration is kept.
                this.personagem.Aceleracao = new Vector2(this.personagem.Aceleracao.X, this.Gravidade);
            }

            this.personagem.AtualizarFisica();

            // Landing state, spark and sound are all triggered in the same frame the floor is
            // reached.
            if ( this.personagem.Posicao.Y >= this.cenario.AlturaChao ) {
                this.personagem.ControladorEstados.TrocarEstado("Pousando", 1);
                this.telaLuta.InserirSpark(new Pouso(this.personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }

        #endregion
    }
}
