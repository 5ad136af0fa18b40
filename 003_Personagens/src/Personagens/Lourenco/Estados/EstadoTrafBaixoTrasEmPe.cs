/*
 * Runs a standing down-back Traf attack. Entry calls CorrigirLado, takes away control and adds 10
 * gana. Update plays a slash sound at FrameSom, advances physics, and moves to Abaixado when the
 * animation ends. The only listed follow-up is TrafEmPe.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{

	public class EstadoTrafBaixoTrasEmPe : EstadoPersonagem
	{
		public EstadoTrafBaixoTrasEmPe(Personagem personagem) : base("TrafBaixoTrasEmPe", "BotaoDiagonalTras", personagem)
		{
			// Marks cancels out of this state as free. Actions that check CancelamentoGratis, such
			// as AcaoTrafBaixoEmPe, then need no 100 gana and report OcorreuCancelamento as false.
			CancelamentoGratis = true;
		}

		private int PrimeiroFrameCancel { get { return Constantes.Lourenco.Int("TrafBaixoTrasEmPe.PrimeiroFrameCancel"); } }
		private int UltimoFrameCancel { get { return Constantes.Lourenco.Int("TrafBaixoTrasEmPe.UltimoFrameCancel"); } }
		private int FrameSom { get { return Constantes.Lourenco.Int("TrafBaixoTrasEmPe.FrameSom"); } }

		public override bool DeAtaque
		{
			get { return true; }
		}

		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string>
			{
				"TrafEmPe",
			};
		}

		protected override IList<FalaEstado> GerarFalasEstado()
		{
			return new List<FalaEstado>
			{
                new FalaEstado("034", 2),
                new FalaEstado("035", 2),
                new FalaEstado("036", 2),
                new FalaEstado("037", 2),
                new FalaEstado("041", 2),
                new FalaEstado("044",2),
                new FalaEstado("057", 2),
			};
		}

		public override bool PodeCancelarNesteFrame(int frame)
		{
			// The window is exclusive at both ends: with PrimeiroFrameCancel 8 and
			// UltimoFrameCancel 12, only frames 9 to 11 allow a cancel.
			return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
		}

		protected override void OnInicializar()
		{
			CorrigirLado(false);
			personagem.EstaControlavel = false;
			// Each use adds 10 gana, whether or not the attack connects.
			personagem.Gana += 10;
		}

		public override void Update(int frameAtual)
		{
            if (frameAtual == FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
            }
			personagem.AtualizarFisica();
			if (AnimacaoChegouAoFim())
			{
				personagem.ControladorEstados.TrocarEstado("Abaixado", 1);
			}
		}
	}
}
