/*
 * Neutral air attack that allows free cancelling. Entry removes control and adds 10 to Gana. If
 * vertical acceleration is not positive, it swaps in tuned gravity and horizontal friction. Each
 * frame may play the swing sound or give control back at tuned frames, and physics update every
 * frame. On reaching the floor it stops motion, pins the character to the floor height and
 * switches to Pousando with landing effects.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoTrafNoAr : EstadoPersonagem
    {
        public EstadoTrafNoAr(Personagem personagem) : base("TrafNoAr", "XArTrafSolto", personagem)
        {
            // Marks cancels from this state as free; the base class decides what that skips.
            CancelamentoGratis = true;
        }

        private float GravidadeCancel { get { return Constantes.LucyB.Float("TrafNoAr.GravidadeCancel"); } }
        private float AtritoHorizontalCancel { get { return Constantes.LucyB.Float("TrafNoAr.AtritoHorizontalCancel"); } }
        /// <summary>
        /// Cancel bounds read from the LucyB constants on every access.
        /// </summary>
        private int PrimeiroFrameCancel { get { return Constantes.LucyB.Int("TrafNoAr.PrimeiroFrameCancel"); } }
        private int UltimoFrameCancel { get { return Constantes.LucyB.Int("TrafNoAr.UltimoFrameCancel"); } }
        private int FrameSom { get { return Constantes.LucyB.Int("TrafNoAr.FrameSom"); } }
        private int FrameControlavel { get { return Constantes.LucyB.Int("TrafNoAr.FrameControlavel"); } }

        public override bool DeAtaque
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Exclusive on both ends. For example, bounds 2 and 6 allow frames 3 to 5.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        /// <summary>
        /// TrafNoAr itself is not listed, so the attack cannot be cancelled into a repeat of
        /// itself.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
			       	{
		       			"Especial1NoAr",
						"TrafBaixoNoAr",
						"TrafFrenteNoAr",
						"TrafTrasNoAr",
						"PuloParedeDaDireita",
						"PuloParedeDaEsquerda",
						"DefenderNoAr"
			       	};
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
            personagem.EstaControlavel = false;

            // Only when current vertical acceleration is zero or negative; otherwise the existing
            // gravity and friction are kept.
            if (personagem.Aceleracao.Y <= 0)
            {
                // faz com que o personagem caia mais rápido
                personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, GravidadeCancel);
                // Only the horizontal friction is replaced; vertical friction stays as it was.
                personagem.Atrito = new Vector2(AtritoHorizontalCancel, personagem.Atrito.Y);
            }

            // Added on every entry, whether or not the attack lands.
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameSom)
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();

            // From this frame the listed air actions can be chosen again by input.
            if (frameAtual == FrameControlavel)
                personagem.EstaControlavel = true;

            personagem.AtualizarFisica();
            
            // Unlike the jump states, this one resets physics and snaps Y to the floor before
            // switching. That way a landing in the middle of the attack leaves no leftover speed
            // or overshoot.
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
