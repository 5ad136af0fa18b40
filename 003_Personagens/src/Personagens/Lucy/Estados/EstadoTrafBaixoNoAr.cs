/*
 * Lucy's downward aerial attack. Entry removes control and adds 10 gana. Each frame it plays two
 * sounds on FrameSom and leaves the character unmoved until FrameImpulso. On that frame it applies
 * the vertical impulse and gravity, then steps the physics until the character reaches the floor
 * height. On landing it snaps to the floor, switches to "TrafBaixoNoArPousando", adds a landing
 * spark and plays a sound.
 */
#region

using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Telas;
using Zalvovo.TrafMinimal.Som;

#endregion

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoTrafBaixoNoAr : EstadoPersonagem
    {
        /// <summary>
        /// Each of these properties reads Constantes.Lucy on every access, so a change to those
        /// values applies the next time it is read.
        /// </summary>
        private float ImpulsoVertical => Constantes.Lucy.Float("TrafBaixoNoAr.ImpulsoVertical");
        private float Gravidade => Constantes.Lucy.Float("TrafBaixoNoAr.Gravidade");
        private int PrimeiroFrameCancel => Constantes.Lucy.Int("TrafBaixoNoAr.PrimeiroFrameCancel");
        private int FrameImpulso => Constantes.Lucy.Int("TrafBaixoNoAr.FrameImpulso");
        private int FrameSom => Constantes.Lucy.Int("TrafBaixoNoAr.FrameSom");


        public EstadoTrafBaixoNoAr(Personagem personagem) : base("TrafBaixoNoAr", "ArBotaoBaixo", personagem)
        {
        }

        public override bool DeAtaque => true;

        public override bool PodeCancelarNesteFrame(int frame)
        {
            // Cancelling opens strictly after PrimeiroFrameCancel. For example, with a value of 5
            // the first cancellable frame is 6.
            return frame > this.PrimeiroFrameCancel;
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            // Only airborne follow-ups are listed.
            return new List<string> { "Especial2NoAr", "TrafFrenteNoAr", "TrafTrasNoAr", "TrafNoAr" };
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
            {
                new FalaEstado("001", 2),
                new FalaEstado("002", 2),
                new FalaEstado("003", 2),
                new FalaEstado("004", 2)
            };
        }

        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = false;
            this.personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            // The sound check comes before the impulse gate, so FrameSom may be earlier than
            // FrameImpulso and still play.
            if (frameAtual == this.FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }

            // Before the impulse frame, the physics is not stepped at all.
            if (frameAtual < this.FrameImpulso)
            {
                return;
            }
            
            // The impulse is applied once, and every later frame only steps the physics set up
            // here.
            if (frameAtual == this.FrameImpulso)
            {
                this.personagem.AplicarFisica(0, this.ImpulsoVertical, 0,0, 0, this.Gravidade, true);
            }
            
            this.personagem.AtualizarFisica();
            // A Y value below AlturaChao counts as still in the air. Reaching or passing it counts
            // as landing.
            if (this.personagem.Posicao.Y < this.cenario.AlturaChao)
            {
                return;
            }

            this.personagem.EstaNoChao = true;
            // Zeroing the physics and clamping Y to AlturaChao undoes any overshoot from the last
            // physics step, so the character ends exactly on the floor.
            this.personagem.AplicarFisica(0, 0,0, 0,0, 0, true);
            this.personagem.Posicao = new Vector2(this.personagem.Posicao.X, this.cenario.AlturaChao);
            this.personagem.ControladorEstados.TrocarEstado("TrafBaixoNoArPousando", 1);
            this.telaLuta.InserirSpark(new Pouso(this.personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }
    }
}
