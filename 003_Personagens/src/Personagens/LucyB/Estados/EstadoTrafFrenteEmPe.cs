/*
 * Defines a forward standing attack. On entry it faces the opponent, locks control and adds Gana.
 * On FrameImpulso it pushes the fighter with the dash sounds, and it runs physics every frame.
 * Cancels are allowed strictly between two configured frames. When the animation ends, the fighter
 * returns to Gingando.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoTrafFrenteEmPe : EstadoPersonagem
    {
        public EstadoTrafFrenteEmPe(Personagem personagem)
            : base("TrafFrenteEmPe", "XTrafFrente", personagem)
        {
			
        }

		/// <summary>
		/// The cancel window bounds and the dash tuning are read from the LucyB constants on every
		/// access.
		/// </summary>
		int PrimeiroFrameCancel
		{
			get
			{
				return Constantes.LucyB.Int("TrafFrenteEmPe.PrimeiroFrameCancel");
			}
		}		

		int UltimoFrameCancel
		{
			get
			{
				return Constantes.LucyB.Int("TrafFrenteEmPe.UltimoFrameCancel");
			}
		}		

		int FrameImpulso
		{
			get
			{
				return Constantes.LucyB.Int("TrafFrenteEmPe.FrameImpulso");
			}
		}		

		float Atrito
		{
			get
			{
				return Constantes.LucyB.Float("TrafFrenteEmPe.Atrito");
			}
		}		

		float ImpulsoHorizontal
		{
			get
			{
				return Constantes.LucyB.Float("TrafFrenteEmPe.ImpulsoHorizontal");
			}
		}		

        /// <summary>
        /// Counts as an attack, so AcaoTrafNoAr-style cancels out of it need a registered hit, and
        /// AcaoAgarrar can grab the fighter while it is uncontrollable.
        /// </summary>
        public override bool DeAtaque
        {
            get
            {
                return true;
            }
        }

        public override bool PodeCancelarNesteFrame(int frame)
        {
            // Both bounds are exclusive. Example: bounds 5 and 9 allow only frames 6, 7 and 8.
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            // Includes TrafFrenteEmPeComplemento, which is not offered by the other standing
            // states shown.
            return new List<string>()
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
                "TrafFrenteEmPeComplemento",
                "TrafEmPe",
                "PrepararPuloTras",
                "PrepararPuloFrente",
                "PrepararPuloReto",
                "DefenderAbaixada",
                "DefenderEmPe",
                "Abaixar",
                "AndarFrente",
                "AndarTras"
           };
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>()
            {
				new FalaEstado("001", 2),
	new FalaEstado("002", 2),
	new FalaEstado("003", 2),
	new FalaEstado("004", 2)
            };
        }

        protected override void OnInicializar()
        {
            // Passes false, so the fighter turns toward the opponent without entering VirandoEmPe
            // before control is locked.
            CorrigirLado(false);
            personagem.EstaControlavel = false;
            // Adds 10 Gana on every entry, and no cap is applied here.
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
			if (frameAtual == FrameImpulso)
			{
				// A one-time push on exactly FrameImpulso, with ImpulsoHorizontal in the first
				// slot and Atrito in the third. Both dash sounds play with it.
				personagem.AplicarFisica(ImpulsoHorizontal, 0f, Atrito, 0f, 0f, 0f, true);
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
			}
			

            // Runs after the impulse check, so the frame that applies the push also advances
            // physics.
            personagem.AtualizarFisica();

            // Returns to Gingando once the animation reaches its duration, whether or not a cancel
            // was taken.
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
