/*
 * Upward finisher of a special move. On entry, friction comes from the configured constants and
 * control is withheld. Update then works through a frame schedule: it zeroes vertical motion,
 * launches upward with rising gravity and sounds, zeroes horizontal motion, and restores control.
 * Once the character stops rising, gravity switches to the descending value, and on reaching the
 * floor it goes to Pousando. Body hits are stored by OnAcertandoCorpo and turned into a blood
 * effect on the next Update or at Finalizar.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Som;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
	public class EstadoEspecial2EmPeCima : Jogabilidade.EstadoPersonagem
	{
		public EstadoEspecial2EmPeCima(Personagem personagem) : base("Especial2EmPeCima", "Especial02Fin05", personagem) { Especial = true; }

		/// <summary>
		/// Every frame number and force comes from the character's constants, so the effective
		/// order of the schedule in Update depends on those values.
		/// </summary>
		private float GravidadeDescendo { get { return Constantes.Lourenco.Float("Especial2EmPeCima.GravidadeDescendo"); } }
		private float GravidadeSubindo { get { return Constantes.Lourenco.Float("Especial2EmPeCima.GravidadeSubindo"); } }
		private float ImpulsoVertical { get { return Constantes.Lourenco.Float("Especial2EmPeCima.ImpulsoVertical"); } }
		private float AtritoVertical { get { return Constantes.Lourenco.Float("Especial2EmPeCima.AtritoVertical"); } }
		private float AtritoHorizontal { get { return Constantes.Lourenco.Float("Especial2EmPeCima.AtritoHorizontal"); } }
		private int FrameZerarMovimentoVertical { get { return Constantes.Lourenco.Int("Especial2EmPeCima.FrameZerarMovimentoVertical"); } }
		private int FrameImpulso { get { return Constantes.Lourenco.Int("Especial2EmPeCima.FrameImpulso"); } }
		private int FrameZerarMovimentoHorizontal { get { return Constantes.Lourenco.Int("Especial2EmPeCima.FrameZerarMovimentoHorizontal"); } }
		private int FrameControlavel { get { return Constantes.Lourenco.Int("Especial2EmPeCima.FrameControlavel"); } }

		public override bool DeAtaque { get { return true; } }

		protected override IList<FalaEstado> GerarFalasEstado()
		{
			return new List<FalaEstado> { new FalaEstado("024", 4) };
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
			personagem.Atrito = new Vector2(AtritoHorizontal, AtritoVertical);
			// Cleared on each entry so a hit stored during an earlier run cannot spawn blood now.
			acertouCorpo = false;
		}

		/// <summary>
		/// Set by OnAcertandoCorpo and consumed by InserirSangue; the stored detection supplies the
		/// hit area where the blood effect is placed.
		/// </summary>
		bool acertouCorpo;
		DeteccaoColisoesAtaque deteccaoColisoesAtaque;

		public override void Finalizar()
		{
			// Flushes a hit registered after the last Update, so its blood effect still appears
			// when the state ends.
			InserirSangue();
		}

		public override void Update(int frameAtual)
		{
			InserirSangue();
			// These checks are independent ifs, so when two configured frames coincide, both
			// blocks run in the order written.
			if (frameAtual == FrameZerarMovimentoVertical)
			{
				personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, 0f);
				personagem.Atrito = new Vector2(personagem.Atrito.X, 0f);
				personagem.Velocidade = new Vector2(personagem.Velocidade.X, 0f);
			}
			if (frameAtual == FrameImpulso)
			{
				personagem.Velocidade = new Vector2(personagem.Velocidade.X, ImpulsoVertical);
				personagem.Aceleracao = new Vector2(0f, GravidadeSubindo);
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Facão_teste2").Play();
			}
			if (frameAtual == FrameZerarMovimentoHorizontal)
			{
				personagem.Aceleracao = new Vector2(0f, personagem.Aceleracao.Y);
				personagem.Atrito = new Vector2(0f, personagem.Atrito.Y);
				personagem.Velocidade = new Vector2(0f, personagem.Velocidade.Y);
			}
			if (frameAtual == FrameControlavel)
				personagem.EstaControlavel = true;
			// Past the horizontal stop and no longer rising (Y >= 0, since negative Y moves away
			// from the floor), gravity switches to the descending value on each such frame before
			// physics runs.
			if (frameAtual > FrameZerarMovimentoHorizontal && personagem.Velocidade.Y >= 0f)
				personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, GravidadeDescendo);
			personagem.AtualizarFisica();
			if (personagem.Posicao.Y >= cenario.AlturaChao)
			{
				personagem.ControladorEstados.TrocarEstado("Pousando", 1);
				telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
			}
		}

		private void InserirSangue()
		{
			if (acertouCorpo)
			{
				acertouCorpo = false;
				telaLuta.InserirSpark(
					new Sangue(deteccaoColisoesAtaque.AreaColisao, personagem.ViradoParaDireita),
					PosicaoNaCamada.Frente);
			}
		}

		protected override void OnAcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque)
		{
			acertouCorpo = true;
			this.deteccaoColisoesAtaque = deteccaoColisoesAtaque;
		}
	}
}
