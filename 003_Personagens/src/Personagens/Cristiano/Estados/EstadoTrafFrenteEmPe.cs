/*
 * Standing forward attack. Entry calls CorrigirLado, removes control and adds 10 to Gana. Each
 * frame it may apply a horizontal impulse, play a swing sound or give control back, each at its
 * own tuned frame, and it always updates physics. A cancel window opens between two tuned frames.
 * When the animation ends, motion is cleared and the state returns to Gingando.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoTrafFrenteEmPe : EstadoPersonagem
    {
        public EstadoTrafFrenteEmPe(Personagem personagem) : base("TrafFrenteEmPe", "TrafFrente", personagem)
        {
        }

        /// <summary>
        /// Tuning values come from the Cristiano constants, read on every access.
        /// </summary>
        private float Atrito { get { return Constantes.Cristiano.Float("TrafFrenteEmPe.Atrito"); } }
        private float ImpulsoHorizontal { get { return Constantes.Cristiano.Float("TrafFrenteEmPe.ImpulsoHorizontal"); } }
        private int PrimeiroFrameCancel { get { return Constantes.Cristiano.Int("TrafFrenteEmPe.PrimeiroFrameCancel"); } }
        private int UltimoFrameCancel { get { return Constantes.Cristiano.Int("TrafFrenteEmPe.UltimoFrameCancel"); } }
        private int FrameImpulso { get { return Constantes.Cristiano.Int("TrafFrenteEmPe.FrameImpulso"); } }
        private int FrameSom { get { return Constantes.Cristiano.Int("TrafFrenteEmPe.FrameSom"); } }
        private int FrameControlavel { get { return Constantes.Cristiano.Int("TrafFrenteEmPe.FrameControlavel"); } }

        /// <summary>
        /// Reported as an attack so the opponent's defence logic keeps blocking while it lasts.
        /// </summary>
        public override bool DeAtaque
        {
            get
            {
                return true;
            }
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
						{
                            new FalaEstado("RA3", 2),
							new FalaEstado("RA10", 2),
							new FalaEstado("RA11", 2)
						};
        }

        /// <summary>
        /// Exclusive window. For example, bounds 3 and 8 allow cancelling on frames 4 to 7.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        /// <summary>
        /// Possible follow-ups when cancelling. TrafFrenteEmPe is not in the list, so this attack
        /// cannot chain into itself.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
			       	{
		       			"Especial2EmPe",
						"Especial1EmPe",
                        "PrepararDashTras",
                        "PrepararDashFrente",
						"TrafBaixoTrasEmPe",
						"TrafBaixoEmPe",
						"TrafCimaEmPe",
						"Agarrar",
						"TrafTrasEmPe",
						"TrafEmPe",
						"PrepararPuloTras",
						"PrepararPuloFrente",
						"PrepararPuloReto",
						"DefenderAbaixado",
						"DefenderEmPe",
						"Abaixar",
						"AndarFrente",
                        "AndarTras"
			       	};
        }

        protected override void OnInicializar()
        {
            CorrigirLado(false);
            personagem.EstaControlavel = false;

            // Each time the state is entered, 10 is added to Gana, even if it is cancelled soon
            // after.
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            // The push is given on one frame only; the friction from this call then slows it in
            // later physics updates.
            if (frameAtual == FrameImpulso)
            {
                personagem.AplicarFisica(ImpulsoHorizontal, 0, Atrito, 0, 0, 0, true);
            }

            if (frameAtual == FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }

            personagem.AtualizarFisica();

            // From this frame on the character is controllable again, while the animation may
            // still be playing.
            if (frameAtual == FrameControlavel)
            {
                personagem.EstaControlavel = true;
            }

            if (AnimacaoChegouAoFim())
            {
                // Clears any leftover slide so Gingando starts from rest.
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
