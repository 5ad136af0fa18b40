/*
 * Runs an air attack: on entry it sets its own impulse and gravity, locks control and adds 10
 * Gana. Update plays the sound, returns control, spawns the flame spark on their tuned frames and
 * then steps physics. Once Y reaches AlturaChao, it zeroes physics, snaps to the floor, switches
 * to Pousando and plays the landing spark and sound. Any body hit sets the opponent's
 * FramesPegandoFogoRoxo to 30.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Telas;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    /// <summary>
    /// Ataque. Soco no ar. Ferão de escorpião no ar.
    /// </summary>
    public class EstadoTrafFrenteNoAr : EstadoPersonagem
    {
        public EstadoTrafFrenteNoAr(Personagem personagem)
            : base("TrafFrenteNoAr", "ArBotaoFrente", personagem)
        {
        }

        private float Gravidade
        {
            get { return Constantes.Lucy.Float("TrafFrenteNoAr.Gravidade"); }
        }

        private float ImpulsoHorizontal
        {
            get { return Constantes.Lucy.Float("TrafFrenteNoAr.ImpulsoHorizontal"); }
        }

        private float ImpulsoVertical
        {
            get { return Constantes.Lucy.Float("TrafFrenteNoAr.ImpulsoVertical"); }
        }

        private int PrimeiroFrameCancel
        {
            get { return Constantes.Lucy.Int("TrafFrenteNoAr.PrimeiroFrameCancel"); }
        }

        private int UltimoFrameCancel
        {
            get { return Constantes.Lucy.Int("TrafFrenteNoAr.UltimoFrameCancel"); }
        }

        private int FrameSom
        {
            get { return Constantes.Lucy.Int("TrafFrenteNoAr.FrameSom"); }
        }

        private int FrameControlavel
        {
            get { return Constantes.Lucy.Int("TrafFrenteNoAr.FrameControlavel"); }
        }

        private int FrameEfeito
        {
            get { return Constantes.Lucy.Int("TrafFrenteNoAr.FrameEfeito"); }
        }

        public override bool DeAtaque
        {
            get { return true; }
        }

        /// <summary>
        /// Frames strictly between the two bounds allow a cancel into the air actions listed below.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return (frame > this.PrimeiroFrameCancel && frame < this.UltimoFrameCancel);
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
            {
                "Especial2NoAr",
                "TrafBaixoNoAr",
                "TrafTrasNoAr",
                "TrafNoAr",
                "PuloParedeDaDireita",
                "PuloParedeDaEsquerda",
                "DefenderNoAr"
            };
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>()
            {
                new FalaEstado("065", 2)
            };
        }

        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = false;
            // Replaces the motion the character had before entering with this state's tuned
            // impulse and gravity.
            this.personagem.AplicarFisica(this.ImpulsoHorizontal, this.ImpulsoVertical, 0, 0, 0, this.Gravidade, true);
            this.personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameSom)
            {
                ContainerDepositos ctDepositos = Servicos.Get<ContainerDepositos>();
                ctDepositos.DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }

            if (frameAtual == FrameControlavel)
            { this.personagem.EstaControlavel = true; }

            // Passes false for the spark's second argument, where Especial1EmPe passes true.
            if (frameAtual == FrameEfeito)
            {
                this.telaLuta.InserirSpark(new FerraoEscorpiaoAr(this.personagem, false), PosicaoNaCamada.Frente);
                ContainerDepositos ctDepositos = Servicos.Get<ContainerDepositos>();
                ctDepositos.DepositoSons.ObterSom("Chamas").Play();
            }

            // The frame checks above run before the physics step, so a landing in this frame still
            // counts an effect or control frame that matched it.
            this.personagem.AtualizarFisica();

            // Y below AlturaChao means the character is still in the air. The landing check runs
            // every frame, so landing before FrameEfeito or FrameControlavel skips those events,
            // because the state changes first.
            if (this.personagem.Posicao.Y < this.cenario.AlturaChao)
                return;

            this.personagem.EstaNoChao = true;
            // Physics is zeroed before the snap, so the next physics step cannot carry the
            // character below the floor.
            this.personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            this.personagem.Posicao = new Vector2(this.personagem.Posicao.X, this.cenario.AlturaChao);
            this.personagem.ControladorEstados.TrocarEstado("Pousando", 1);

            // The spark is created after the snap, so it takes the floor-level position.
            telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }

        protected override void OnAcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque)
        {
            // Every body hit sets the burn to 30 frames, with no frame range; Especial1EmPe sets
            // 50, and only inside its range.
            this.adversario.FramesPegandoFogoRoxo = 30;
        }
    }
}
