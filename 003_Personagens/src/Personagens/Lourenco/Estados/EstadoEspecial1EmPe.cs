/*
 * Runs Lourenco's standing first special. Entry calls CorrigirLado, takes away control, spends 200
 * gana, and adds a background effect and a sound. Update then fires three timed horizontal
 * impulses, each with its own friction, plays paired slash sounds, puts the opponent into slow
 * motion at a set frame, and returns to Gingando when the animation ends. A body hit is only
 * flagged by OnAcertandoCorpo; InserirSangue turns it into a blood spark on the next Update or in
 * Finalizar.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{

	public class EstadoEspecial1EmPe : EstadoPersonagem
	{
		public EstadoEspecial1EmPe(Personagem personagem) : base("Especial1EmPe", "Especial01", personagem)
		{
			Especial = true;
		}

		/// <summary>
		/// These values are not cached: each read repeats the lookup in Constantes.Lourenco.
		/// </summary>
		private float AtritoUm { get { return Constantes.Lourenco.Float("Especial1EmPe.AtritoUm"); } }
		private float ImpulsoHorizontalUm { get { return Constantes.Lourenco.Float("Especial1EmPe.ImpulsoHorizontalUm"); } }
		private float AtritoDois { get { return Constantes.Lourenco.Float("Especial1EmPe.AtritoDois"); } }
		private float ImpulsoHorizontalDois { get { return Constantes.Lourenco.Float("Especial1EmPe.ImpulsoHorizontalDois"); } }
		private float AtritoTres { get { return Constantes.Lourenco.Float("Especial1EmPe.AtritoTres"); } }
		private float ImpulsoHorizontalTres { get { return Constantes.Lourenco.Float("Especial1EmPe.ImpulsoHorizontalTres"); } }
		private int PrimeiroFrameCancelUm { get { return Constantes.Lourenco.Int("Especial1EmPe.PrimeiroFrameCancelUm"); } }
		private int UltimoFrameCancelUm { get { return Constantes.Lourenco.Int("Especial1EmPe.UltimoFrameCancelUm"); } }
		private int PrimeiroFrameCancelDois { get { return Constantes.Lourenco.Int("Especial1EmPe.PrimeiroFrameCancelDois"); } }
		private int UltimoFrameCancelDois { get { return Constantes.Lourenco.Int("Especial1EmPe.UltimoFrameCancelDois"); } }
		private int FrameImpulsoUm { get { return Constantes.Lourenco.Int("Especial1EmPe.FrameImpulsoUm"); } }
		private int FrameSomUm { get { return Constantes.Lourenco.Int("Especial1EmPe.FrameSomUm"); } }
		private int FrameImpulsoDois { get { return Constantes.Lourenco.Int("Especial1EmPe.FrameImpulsoDois"); } }
		private int FrameSomDois { get { return Constantes.Lourenco.Int("Especial1EmPe.FrameSomDois"); } }
		private int FrameImpulsoTres { get { return Constantes.Lourenco.Int("Especial1EmPe.FrameImpulsoTres"); } }
		private int TotalFrames { get { return Constantes.Lourenco.Int("Especial1EmPe.TotalFrames"); } }
		private int InicioPausa { get { return Constantes.Lourenco.Int("Especial1EmPe.InicioPausa"); } }
		private int FimPausa { get { return Constantes.Lourenco.Int("Especial1EmPe.FimPausa"); } }

		/// <summary>
		/// Set by OnAcertandoCorpo and cleared by InserirSangue. Two hits reported before the next
		/// Update give one spark, placed at the later hit's area.
		/// </summary>
		private bool acertouCorpo;
		private DeteccaoColisoesAtaque deteccaoColisoesAtaque;

		public override bool DeAtaque { get { return true; } }

		/// <summary>
		/// Both windows exclude their bounds, and &amp;&amp; binds tighter than ||, so each pair is
		/// tested as a unit. With PrimeiroFrameCancelUm 10 and UltimoFrameCancelUm 14, only frames
		/// 11 to 13 open the first window.
		/// </summary>
		public override bool PodeCancelarNesteFrame(int frame)
		{
			return frame > PrimeiroFrameCancelUm && frame < UltimoFrameCancelUm
				|| frame > PrimeiroFrameCancelDois && frame < UltimoFrameCancelDois;
		}

		protected override IList<FalaEstado> GerarFalasEstado()
		{
			return new List<FalaEstado>
			{
				new FalaEstado("095", 5),
			};
		}

		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string>
			{
				"TrafBaixoEmPe",
				"TrafCimaEmPe",
				"TrafFrenteEmPe",
				"TrafTrasEmPe",
				"TrafEmPe",
                "PrepararDashTras",
                "PrepararDashFrente"
			};
		}

		/// <summary>
		/// The flag is reset so that a hit left pending from an earlier use of this state object
		/// cannot spawn blood.
		/// </summary>
		protected override void OnInicializar()
		{
			CorrigirLado(false);
			personagem.EstaControlavel = false;
			telaLuta.InserirSpark(new Especial(personagem), PosicaoNaCamada.Tras);
			personagem.Gana -= 200;
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Magia_Pegando").Play();
			acertouCorpo = false;
		}

		/// <summary>
		/// Flushes a hit flagged on the last frame so that its spark still appears after the state
		/// is left.
		/// </summary>
		public override void Finalizar()
		{
			InserirSangue();
		}

		public override void Update(int frameAtual)
		{
			InserirSangue();
			// Player one triggers one frame later: with InicioPausa 20, player one fires on frame
			// 20 + 1 = 21 and player two on frame 20. The SlowMotion goes on the adversary.
			if (frameAtual == InicioPausa + (personagem.IndiceJogador == IndiceJogador.Um ? 1 : 0))
			{
				adversario.SlowMotion = new SlowMotion(TotalFrames, InicioPausa, FimPausa);
			}
			if (frameAtual == FrameImpulsoUm)
			{
				personagem.AplicarFisica(ImpulsoHorizontalUm, 0, AtritoUm, 0, 0, 0);
			}
			if (frameAtual == FrameSomUm)
			{
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Facão_teste2").Play();
			}
			if (frameAtual == FrameImpulsoDois)
			{
                personagem.AplicarFisica(ImpulsoHorizontalDois, 0, AtritoDois, 0, 0, 0);
			}
			if (frameAtual == FrameSomDois)
			{
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Facão_teste2").Play();
			}
			// The third impulse plays its sounds on the same frame instead of on a separate sound
			// frame.
			if (frameAtual == FrameImpulsoTres)
			{
				personagem.AplicarFisica(ImpulsoHorizontalTres, 0, AtritoTres, 0, 0, 0);
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Facão_teste2").Play();
			}
			// Physics advances after any impulse applied above on this frame.
			personagem.AtualizarFisica();
			if (AnimacaoChegouAoFim())
			{
				// EstaControlavel is never set back to true in this state.
				personagem.ControladorEstados.TrocarEstado("Gingando", 1);
			}
		}

		private void InserirSangue()
		{
			if (acertouCorpo)
			{
				acertouCorpo = false;
				telaLuta.InserirSpark(new Sangue(deteccaoColisoesAtaque.AreaColisao, personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
			}
		}

		/// <summary>
		/// Only records the hit; the spark is deferred to InserirSangue.
		/// </summary>
		protected override void OnAcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque)
		{
			acertouCorpo = true;
			this.deteccaoColisoesAtaque = deteccaoColisoesAtaque;
		}
	}
}
