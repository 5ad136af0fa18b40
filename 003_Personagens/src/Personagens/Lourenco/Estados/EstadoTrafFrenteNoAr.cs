/*
 * Implements Lourenco's forward aerial attack as a frame-timed physics script. On entry it sets
 * starting friction, costs nothing but adds 10 to Gana, and clears the hit flag. Update zeroes
 * physics at FrameZerarFisica, sets a horizontal velocity at FrameInicioHorizontal, and launches
 * with rising gravity at FrameImpulso. Once vertical velocity stops being negative it switches to
 * descent settings, and it lands into Pousando. Body hits are recorded by OnAcertandoCorpo and
 * turned into a blood spark by InserirSsangue on the next Update or in Finalizar. Finalizar
 * applies the cancellation gravity and friction on every exit.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
	public class EstadoTrafFrenteNoAr : EstadoPersonagem
	{
		public EstadoTrafFrenteNoAr(Personagem personagem)
			: base("TrafFrenteNoAr", "ArBotaoFrente", personagem)
		{
		}

		private float AtritoVerticalInicio
		{
			get { return Constantes.Lourenco.Float("TrafFrenteNoAr.AtritoVerticalInicio"); }
		}
		private float AtritoHorizontalInicio
		{
			get { return Constantes.Lourenco.Float("TrafFrenteNoAr.AtritoHorizontalInicio"); }
		}
		private float GravidadeSubida
		{
			get { return Constantes.Lourenco.Float("TrafFrenteNoAr.GravidadeSubida"); }
		}
		private float ImpulsoVertical
		{
			get { return Constantes.Lourenco.Float("TrafFrenteNoAr.ImpulsoVertical"); }
		}
		private float ImpulsoHorizontal
		{
			get { return Constantes.Lourenco.Float("TrafFrenteNoAr.ImpulsoHorizontal"); }
		}
		private float AtritoHorizontal
		{
			get { return Constantes.Lourenco.Float("TrafFrenteNoAr.AtritoHorizontal"); }
		}
		private float GravidadeDescida
		{
			get { return Constantes.Lourenco.Float("TrafFrenteNoAr.GravidadeDescida"); }
		}
		private float GravidadeCancelamento
		{
			get { return Constantes.Lourenco.Float("TrafFrenteNoAr.GravidadeCancelamento"); }
		}
		private float AtritoHorizontalCancelamento
		{
			get { return Constantes.Lourenco.Float("TrafFrenteNoAr.AtritoHorizontalCancelamento"); }
		}
		private float VelocidadeHorizontalInicial
		{
			get { return Constantes.Lourenco.Float("TrafFrenteNoAr.VelocidadeHorizontalInicial"); }
		}
		private float VelocidadeHorizontalDescida
		{
			get { return Constantes.Lourenco.Float("TrafFrenteNoAr.VelocidadeHorizontalDescida"); }
		}

		private int PrimeiroFrameCancel
		{
			get { return Constantes.Lourenco.Int("TrafFrenteNoAr.PrimeiroFrameCancel"); }
		}
		private int UltimoFrameCancel
		{
			get { return Constantes.Lourenco.Int("TrafFrenteNoAr.UltimoFrameCancel"); }
		}
		private int FrameZerarFisica
		{
			get { return Constantes.Lourenco.Int("TrafFrenteNoAr.FrameZerarFisica"); }
		}
		private int FrameInicioHorizontal
		{
			get { return Constantes.Lourenco.Int("TrafFrenteNoAr.FrameInicioHorizontal"); }
		}
		private int FrameImpulso
		{
			get { return Constantes.Lourenco.Int("TrafFrenteNoAr.FrameImpulso"); }
		}

		public override bool DeAtaque
		{
			get { return true; }
		}
		protected override IList<FalaEstado> GerarFalasEstado()
		{
			var falas = new List<FalaEstado>();
			falas.Add(new FalaEstado("060", 3));
			falas.Add(new FalaEstado("063", 3));
			falas.Add(new FalaEstado("067", 3));
			return falas;
		}
		/// <summary>
		/// The flag set by a body hit, together with the detection stored with it, is consumed by
		/// InserirSsangue.
		/// </summary>
		private bool acertouCorpo;
		private DeteccaoColisoesAtaque deteccaoColisoesAtaque;
		/// <summary>
		/// The window is strict at both ends, so with PrimeiroFrameCancel 5 and UltimoFrameCancel
		/// 12, cancelling works on frames 6 to 11.
		/// </summary>
		public override bool PodeCancelarNesteFrame(int frame)
		{
			return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
		}
		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			var ids = new List<string>();

			ids.Add("Especial1NoAr");
			ids.Add("TrafBaixoNoAr");
			ids.Add("TrafTrasNoAr");
			ids.Add("TrafNoAr");
			ids.Add("PuloParedeDaDireita");
			ids.Add("PuloParedeDaEsquerda");
			ids.Add("DefenderNoAr");

			return ids;
		}
		/// <summary>
		/// Finalizar runs on every exit, including landing, and replaces acceleration and friction
		/// with the cancellation values.
		/// </summary>
		public override void Finalizar()
		{
			personagem.Aceleracao = new Vector2(0, GravidadeCancelamento);
			personagem.Atrito = new Vector2(AtritoHorizontalCancelamento, 0);
			// Only upward speed is halved, so a Y velocity of -8 becomes -4, while falling speed
			// is left alone.
			if (personagem.Velocidade.Y < 0)
				personagem.Velocidade = new Vector2(personagem.Velocidade.X, personagem.Velocidade.Y / 2);

			// Flushing here emits the blood spark even when the hit arrives on the state's last
			// frame.
			InserirSsangue();
		}
		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
			personagem.Atrito = new Vector2(AtritoHorizontalInicio, AtritoVerticalInicio);
			personagem.Gana += 10;
			// The flag is reset on entry so a hit recorded in an earlier use of this state does
			// not spawn blood.
			acertouCorpo = false;
		}
		public override void Update(int frameAtual)
		{
			// Any hit recorded since the previous frame is turned into a spark before the physics
			// steps below.
			InserirSsangue();

			// The three timed steps are checked in order, so if two constants share a frame the
			// later call overrides the earlier one; with FrameZerarFisica equal to FrameImpulso,
			// the impulse wins.
			if (frameAtual == FrameZerarFisica)
				personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
			if (frameAtual == FrameInicioHorizontal)
				personagem.AplicarFisica(VelocidadeHorizontalInicial, 0, 0, 0, 0, 0, true);
			if(frameAtual == FrameImpulso)
			{
				personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, AtritoHorizontal, 0, 0, GravidadeSubida, true);
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Facão_teste2").Play();
			}
			// Non-negative Y velocity is the top of the arc. Comparing Atrito.X with
			// AtritoHorizontal, the friction passed at the impulse, gates the switch to the
			// descent settings. This is an exact float comparison.
			if (personagem.Velocidade.Y >= 0 && personagem.Atrito.X == AtritoHorizontal)
				personagem.AplicarFisica(VelocidadeHorizontalDescida, 0, 0, 0, 0, GravidadeDescida, true);
			personagem.AtualizarFisica();
			if(personagem.Posicao.Y >= cenario.AlturaChao)
			{
				personagem.ControladorEstados.TrocarEstado("Pousando", 1);
				telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
			}
		}
		/// <summary>
		/// Clears the flag before inserting the spark, so one hit yields exactly one spark. The
		/// spark is placed at the stored detection's AreaColisao and oriented by the current
		/// facing.
		/// </summary>
		private void InserirSsangue()
		{
			if (acertouCorpo)
			{
				acertouCorpo = false;
				telaLuta.InserirSpark(new Sangue(deteccaoColisoesAtaque.AreaColisao, personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
			}
		}
		/// <summary>
		/// Only records the hit; the spark is created later by InserirSsangue.
		/// </summary>
		protected override void OnAcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque)
		{
			acertouCorpo = true;
			this.deteccaoColisoesAtaque = deteccaoColisoesAtaque;
		}
	}
}
