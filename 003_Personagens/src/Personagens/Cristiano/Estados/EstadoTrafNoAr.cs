/*
 * Runs Cristiano's attack while airborne. On entry it takes control away, adds 10 Gana and, unless
 * a downward acceleration was already set, resets gravity and horizontal friction. Each Update
 * then fires one-shot events on configured frames: a sound, a return of control, and a floor on
 * the downward acceleration. It steps physics and, once the character reaches the floor height,
 * switches to "Pousando" with a landing spark and sound. Every tuning value is looked up in
 * Constantes.Cristiano by key each time its property is read.
 */
namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    using System.Collections.Generic;
    using Microsoft.Xna.Framework;
    using Zalvovo.Engine;
    using Zalvovo.TrafMinimal.Jogabilidade;
    using Zalvovo.TrafMinimal.New;
    using Zalvovo.TrafMinimal.Som;
    using Zalvovo.TrafMinimal.Sparks;

    public class EstadoTrafNoAr : EstadoPersonagem
    {
        public EstadoTrafNoAr(Personagem personagem) : base("TrafNoAr", "ArTrafSolto", personagem)
        {
            // Action checks that read CancelamentoGratis, such as the airborne Traf actions, let
            // this state be cancelled without requiring Gana of 100 or more, and they report no
            // paid cancel.
            this.CancelamentoGratis = true;
        }

        private float GravidadeNormal
        {
            get { return Constantes.Cristiano.Float("TrafNoAr.GravidadeNormal"); }
        }

        private float AtritoHorizontal
        {
            get { return Constantes.Cristiano.Float("TrafNoAr.AtritoHorizontal"); }
        }

        private int PrimeiroFrameCancel
        {
            get { return Constantes.Cristiano.Int("TrafNoAr.PrimeiroFrameCancel"); }
        }

        private int UltimoFrameCancel
        {
            get { return Constantes.Cristiano.Int("TrafNoAr.UltimoFrameCancel"); }
        }

        private int FrameSom
        {
            get { return Constantes.Cristiano.Int("TrafNoAr.FrameSom"); }
        }

        private int FrameControlavel
        {
            get { return Constantes.Cristiano.Int("TrafNoAr.FrameControlavel"); }
        }

        private int FrameAplicarGravidade
        {
            get { return Constantes.Cristiano.Int("TrafNoAr.FrameAplicarGravidade"); }
        }

        public override bool DeAtaque
        {
            get { return true; }
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
            {
                new FalaEstado("RA2", 2),
                new FalaEstado("RA5", 2),
                new FalaEstado("RA8", 2),
                new FalaEstado("RA9", 2),
            };
        }

        public override bool PodeCancelarNesteFrame(int frame)
        {
            // Both bounds are excluded. For example, with PrimeiroFrameCancel 5 and
            // UltimoFrameCancel 10, only frames 6 through 9 can be cancelled.
            return frame > this.PrimeiroFrameCancel && frame < this.UltimoFrameCancel;
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "Especial1NoAr",
                "TrafBaixoNoAr",
                "TrafFrenteNoAr",
                "TrafTrasNoAr",
                "IniciarVoo",
                "PuloParedeDaDireita",
                "PuloParedeDaEsquerda",
                "DefenderNoAr"
            };
        }

        protected override void OnInicializar()
        {
            //alguns personagens alteram a aceleração antes de iniciar o ataque

            this.personagem.EstaControlavel = false;

            // Y grows downward, since landing is detected when Posicao.Y reaches AlturaChao. A
            // positive Y acceleration set before entry is kept, while a zero or upward one is
            // replaced.
            if (this.personagem.Aceleracao.Y <= 0f)
            {
                // This also clears any horizontal acceleration.
                this.personagem.Aceleracao = new Vector2(0f, this.GravidadeNormal);
                // Only the horizontal friction changes here, and the vertical component is carried
                // over.
                this.personagem.Atrito = new Vector2(this.AtritoHorizontal, this.personagem.Atrito.Y);
            }

            // Gana is added once per entry into the state, not once per frame.
            this.personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            // Each of these checks uses equality, so its event fires only on the single frame
            // whose number matches the constant.
            if (frameAtual == this.FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }

            if (frameAtual == this.FrameControlavel)
            {
                this.personagem.EstaControlavel = true;

                // The acceleration is only raised, never lowered. For example, with
                // GravidadeNormal 0.5, a current 0.2 becomes 0.5, while a current 0.8 stays at
                // 0.8.
                if (this.personagem.Aceleracao.Y < this.GravidadeNormal)
                {
                    this.personagem.Aceleracao = new Vector2(this.personagem.Aceleracao.X, this.GravidadeNormal);
                }
            }

            if (frameAtual == this.FrameAplicarGravidade)
            {
                // This repeats the same floor on the downward acceleration at a second configured
                // frame, covering any change made to the acceleration after FrameControlavel.
                if (this.personagem.Aceleracao.Y < this.GravidadeNormal)
                {
                    this.personagem.Aceleracao = new Vector2(this.personagem.Aceleracao.X, this.GravidadeNormal);
                }
            }

            // Physics runs before the floor test, so the landing check sees this frame's new
            // position.
            this.personagem.AtualizarFisica();

            if (this.personagem.Posicao.Y >= this.cenario.AlturaChao)
            {
                // The state switch does not end this method, so the spark and sound below still
                // play on the landing frame.
                this.personagem.ControladorEstados.TrocarEstado("Pousando");
                
                this.telaLuta.InserirSpark(new Pouso(this.personagem), New.PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
