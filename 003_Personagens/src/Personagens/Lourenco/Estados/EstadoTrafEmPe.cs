/*
 * Standing attack state that adds 10 Gana on entry, plays a sound at FrameSom, advances physics
 * each frame and returns to Gingando when the animation ends. Its cancel window, sound frame and
 * free-cancel flag decide how actions may interrupt it.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
	public class EstadoTrafEmPe : EstadoPersonagem
	{
		#region Atributos
		private int PrimeiroFrameCancel
		{
			get { return New.Constantes.Lourenco.Int("TrafEmPe.PrimeiroFrameCancel"); }
		}

		private int UltimoFrameCancel
		{
			get { return New.Constantes.Lourenco.Int("TrafEmPe.UltimoFrameCancel"); }
		}

		private int FrameSom
		{
			get { return New.Constantes.Lourenco.Int("TrafEmPe.FrameSom"); }
		}

		#endregion

		#region Propriedades
		public override bool DeAtaque
		{
			get { return true; }
		}
		#endregion

		#region Construtores

		public EstadoTrafEmPe(Personagem personagem)
			: base("TrafEmPe", "BotaoSolto", personagem)
		{
			// CancelamentoGratis true means actions written like AcaoTrafTrasEmPe can cancel this
			// state without spending Gana, once PegouAlgumHit holds since DeAtaque is true, and
			// they then report no OcorreuCancelamento.
			CancelamentoGratis = true;
		}

		#endregion

		#region Métodos

		#region Overrides
		protected override IList<FalaEstado> GerarFalasEstado()
		{
			return new List<FalaEstado>()
				   {
					   new FalaEstado("034", 2),
					   new FalaEstado("035", 2),
					   new FalaEstado("036", 2),
					   new FalaEstado("037", 2),
					   new FalaEstado("041", 2),
					   new FalaEstado("044", 2),
					   new FalaEstado("057", 2)
				   };
		}

		/// <summary>
		/// Exclusive bounds: PrimeiroFrameCancel 3 and UltimoFrameCancel 8 allow frames 4 to 7
		/// only.
		/// </summary>
		public override bool PodeCancelarNesteFrame(int frame)
		{
			return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
		}

		/// <summary>
		/// Only these ids are candidates while the state runs; movement, jumps and defence are
		/// absent, so only attacks and dashes can cancel it.
		/// </summary>
		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string>
                   {
                       "Especial2EmPe",
                       "Especial1EmPe",
                       "PrepararDashTras",
                       "PrepararDashFrente",
                       "TrafBaixoEmPe",
                       "TrafCimaEmPe",
                       "TrafFrenteEmPe",
                       "TrafTrasEmPe",
                   };
		}

		protected override void OnInicializar()
		{
			CorrigirLado(false);
			personagem.EstaControlavel = false;
			personagem.Gana += 10;
		}

		public override void Update(int frameAtual)
		{
			if(frameAtual == FrameSom)
			{
				Engine.Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
			}

			personagem.AtualizarFisica();

			if(AnimacaoChegouAoFim())
			{
				personagem.ControladorEstados.TrocarEstado("Gingando", 1);
			}
		}
		#endregion

		#endregion
	}
}
