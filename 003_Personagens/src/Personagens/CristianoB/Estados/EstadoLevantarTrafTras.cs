/*
 * Rising back attack: on entry the character is grounded, out of control and turned around. At set
 * frames it applies a horizontal impulse with friction and plays dash and air sounds, then returns
 * to "Gingando" when the animation ends. All timings and forces are read from Constantes on each
 * access.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.Engine.Video;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
	public class EstadoLevantarTrafTras : EstadoPersonagem
	{
		private float Atrito { get { return Constantes.CristianoB.Float("LevantarTrafTras.Atrito"); } }

		private float ImpulsoHorizontal { get { return Constantes.CristianoB.Float("LevantarTrafTras.ImpulsoHorizontal"); } }

		private int PrimeiroFrameCancel { get { return Constantes.CristianoB.Int("LevantarTrafTras.PrimeiroFrameCancel"); } }

		private int UltimoFrameCancel { get { return Constantes.CristianoB.Int("LevantarTrafTras.UltimoFrameCancel"); } }

		private int FrameImpulso { get { return Constantes.CristianoB.Int("LevantarTrafTras.FrameImpulso"); } }

		private int FrameSomAr { get { return Constantes.CristianoB.Int("LevantarTrafTras.FrameSomAr"); } }

		/// <summary>
		/// Always reports an attack state. AcaoAgarrar therefore still lets this character be
		/// grabbed, and AcaoTrafEmPe needs a landed hit to cancel out of it.
		/// </summary>
		public override bool DeAtaque { get
			{
				return true;
			}
		}

		public EstadoLevantarTrafTras(Personagem personagem) :
			base("LevantarTrafTras", "LevantaAtacaTras", personagem) { }

		public override bool PodeCancelarNesteFrame(int frame)
		{
			// Both bounds are exclusive: with 5 and 10, only frames 6 to 9 allow a cancel.
			return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
		}
		
		protected override ICollection<string> GerarIdsProximasAcoesPossiveis() 
		{
			return new List<string> { "Especial2EmPe", "Especial1EmPe", "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar",
				"TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe", "PrepararDashTras", "PrepararDashFrente", "PrepararPuloTras",
				"PrepararPuloFrente", "PrepararPuloReto", "DefenderAbaixado", "DefenderEmPe", "Abaixar", "AndarFrente", "AndarTras" };
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
			personagem.EstaNoChao = true;
			// Facing is flipped once on entry, before any impulse is applied.
			personagem.ViradoParaDireita = !personagem.ViradoParaDireita;
		}

		public override void Update(int frameAtual)
		{
			// Each effect fires only on the update whose frame matches exactly; if both constants
			// are equal, the impulse and the air sound happen on the same frame.
			if (frameAtual == FrameImpulso) 
			{
				personagem.AplicarFisica(ImpulsoHorizontal, 0, Atrito);
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
			}
			if (frameAtual == FrameSomAr)
			{
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
			}
			personagem.AtualizarFisica();
			if (AnimacaoChegouAoFim())
			{
				personagem.ControladorEstados.TrocarEstado("Gingando", 1);
			}
		}

	}
}
