/*
 * Finishing part of Lucy's aerial special. It begins grounded, sliding at a speed taken from the
 * incoming horizontal motion. At FrameImpulso it leaves the ground with its own gravity, and at
 * set frames it plays sounds, restores control and spawns the flame effect. It ends with a landing
 * into Pousando. A body hit sets the opponent burning.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using System;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoEspecial2NoArCompleta : EstadoPersonagem
    {
        public EstadoEspecial2NoArCompleta(Personagem personagem)
            : base("Especial2NoArCompleta", "ArEspecial02Fim", personagem)
        {
            Especial = true;
        }

        /// <summary>
        /// Each of these values is looked up in Constantes.Lucy under Especial2NoArCompleta keys on
        /// each access.
        /// </summary>
        private float Gravidade
        {
            get { return Constantes.Lucy.Float("Especial2NoArCompleta.Gravidade"); }
        }

        private float ImpulsoHorizontal
        {
            get { return Constantes.Lucy.Float("Especial2NoArCompleta.ImpulsoHorizontal"); }
        }

        private float ImpulsoVertical
        {
            get { return Constantes.Lucy.Float("Especial2NoArCompleta.ImpulsoVertical"); }
        }

        /// <summary>
        /// Divides the incoming horizontal speed to get the slide speed set on entry.
        /// </summary>
        private float DivisorVelocidadeHorizontalDeslizando
        {
            get { return Constantes.Lucy.Float("Especial2NoArCompleta.DivisorVelocidadeHorizontalDeslizando"); }
        }

        private int PrimeiroFrameCancel
        {
            get { return Constantes.Lucy.Int("Especial2NoArCompleta.PrimeiroFrameCancel"); }
        }

        private int UltimoFrameCancel
        {
            get { return Constantes.Lucy.Int("Especial2NoArCompleta.UltimoFrameCancel"); }
        }

        private int FrameImpulso
        {
            get { return Constantes.Lucy.Int("Especial2NoArCompleta.FrameImpulso"); }
        }

        private int FrameSom
        {
            get { return Constantes.Lucy.Int("Especial2NoArCompleta.FrameSom"); }
        }

        private int FrameControlavel
        {
            get { return Constantes.Lucy.Int("Especial2NoArCompleta.FrameControlavel"); }
        }

        private int FrameEfeito
        {
            get { return Constantes.Lucy.Int("Especial2NoArCompleta.FrameEfeito"); }
        }

        public override bool DeAtaque
        {
            get { return true; }
        }

        /// <summary>
        /// Both bounds are exclusive, so frames equal to either bound cannot cancel.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        /// <summary>
        /// The follow-ups are airborne options only, available during the cancel window.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "TrafBaixoNoAr",
                "TrafFrenteNoAr",
                "TrafTrasNoAr",
                "TrafNoAr",
                "PuloParedeDaDireita",
                "PuloParedeDaEsquerda",
                "DefenderNoAr"
            };
        }

        protected override void OnInicializar()
        {
            // Math.Abs keeps only the size of the incoming speed, so its sign is dropped. With an
            // X velocity of -12 and a divisor of 4, the slide impulse is 3.
            personagem.EstaNoChao = true;
            personagem.AplicarFisica(
                Math.Abs(personagem.Velocidade.X) / DivisorVelocidadeHorizontalDeslizando,
                0, 0, 0, 0, 0, true);
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameImpulso)
            {
                // Clearing EstaNoChao here is what lets the landing check below fire.
                personagem.EstaNoChao = false;
                personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade, true);
                telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
            }

            if (frameAtual == FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }

            if (frameAtual == FrameControlavel)
            {
                personagem.EstaControlavel = true;
            }

            if (frameAtual == FrameEfeito)
            {
                telaLuta.InserirSpark(new FerraoEscorpiaoEspecialAr(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Chamas").Play();
            }

            // Physics runs after any impulse set this frame, so the jump begins moving on this
            // same frame.
            personagem.AtualizarFisica();

            // During the slide before FrameImpulso, EstaNoChao is true, so standing at floor level
            // does not end the state.
            if (personagem.Posicao.Y >= cenario.AlturaChao && !personagem.EstaNoChao)
            {
                personagem.EstaNoChao = true;
                personagem.EstaControlavel = false;
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);
                personagem.ControladorEstados.TrocarEstado("Pousando");
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }

        protected override void OnAcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque)
        {
            // This sets the burn to 50 frames rather than adding to it, so repeated hits do not
            // stack.
            adversario.FramesPegandoFogoRoxo = 50;
        }
    }
}
