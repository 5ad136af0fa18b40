/*
 * Runs Lucy's aerial back attack as a frame-scripted state. On entry she loses control, gets this
 * state's friction and gains 10 Gana. Each Update advances physics, then fires timed events at
 * configured frames: it zeroes physics, plays a swing sound, applies the attack impulse with
 * gravity and returns control. Touching the floor clamps her to it, stops her and switches to
 * "Pousando". Finalizar clears the friction and restores gravity as the vertical acceleration for
 * whatever state follows.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Telas;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoTrafTrasNoAr : EstadoPersonagem
    {
        public EstadoTrafTrasNoAr(Personagem personagem)
            : base("TrafTrasNoAr", "ArBotaoTras", personagem)
        {
        }

        private float Gravidade { get { return Constantes.Lucy.Float("TrafTrasNoAr.Gravidade"); } }
        private float ImpulsoHorizontal { get { return Constantes.Lucy.Float("TrafTrasNoAr.ImpulsoHorizontal"); } }
        private float ImpulsoVertical { get { return Constantes.Lucy.Float("TrafTrasNoAr.ImpulsoVertical"); } }
        private float AtritoVertical { get { return Constantes.Lucy.Float("TrafTrasNoAr.AtritoVertical"); } }
        private float AtritoHorizontal { get { return Constantes.Lucy.Float("TrafTrasNoAr.AtritoHorizontal"); } }
        private int PrimeiroFrameCancel { get { return Constantes.Lucy.Int("TrafTrasNoAr.PrimeiroFrameCancel"); } }
        private int UltimoFrameCancel { get { return Constantes.Lucy.Int("TrafTrasNoAr.UltimoFrameCancel"); } }
        private int FrameZerarFisica { get { return Constantes.Lucy.Int("TrafTrasNoAr.FrameZerarFisica"); } }
        private int FrameSom { get { return Constantes.Lucy.Int("TrafTrasNoAr.FrameSom"); } }
        private int FrameImpulso { get { return Constantes.Lucy.Int("TrafTrasNoAr.FrameImpulso"); } }
        private int FrameControlavel { get { return Constantes.Lucy.Int("TrafTrasNoAr.FrameControlavel"); } }
        /// <summary>
        /// Flags this state as an attack state for code that queries DeAtaque.
        /// </summary>
        public override bool DeAtaque { get { return true; } }

        public override bool PodeCancelarNesteFrame(int frame)
        {
            // Both bounds are exclusive. With PrimeiroFrameCancel 3 and UltimoFrameCancel 8,
            // cancelling is allowed only on frames 4 through 7.
            return frame > PrimeiroFrameCancel
                && frame < UltimoFrameCancel;
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            // Unlike the jump states' lists, this one leaves out TrafTrasNoAr itself.
            return new List<string> { "Especial2NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafNoAr", "PuloParedeDaDireita", "PuloParedeDaEsquerda", "DefenderNoAr" };
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado> { new FalaEstado("070", 2) };
        }

        public override void Finalizar()
        {
            // Friction set in OnInicializar is removed on exit. The vertical acceleration is reset
            // to this state's Gravidade while its X part is kept.
            personagem.Atrito = Vector2.Zero;
            personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, Gravidade);
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            personagem.Atrito = new Vector2(AtritoHorizontal, AtritoVertical);
            // Gana rises by 10 each time the state is entered, whether or not the attack lands.
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            // These frame checks are separate ifs and run in this order. If two constants share a
            // frame, both events fire. For example, FrameZerarFisica equal to FrameImpulso first
            // zeroes physics and then applies the impulse in the same frame.
            if (frameAtual == FrameZerarFisica)
            {
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            }

            if (frameAtual == FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }

            if (frameAtual == FrameImpulso)
            {
                personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade, true);
            }

            if (frameAtual == FrameControlavel)
            {
                personagem.EstaControlavel = true;
            }

            // Unlike the jump states, landing here also sets EstaNoChao, zeroes physics and snaps
            // Y to AlturaChao before the state change.
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.EstaNoChao = true;
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);
                personagem.ControladorEstados.TrocarEstado("Pousando", 1);
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
