/*
 * Runs a standing upward Traf attack that can be feinted. Entry calls CorrigirLado, takes away
 * control and adds 10 gana. At FrameFinta the held vertical direction is sampled. At FrameImpulso
 * a held down cancels into CancelarTrafCimaEmPe; otherwise the full animation starts with a jump
 * under rising gravity. Once the upward speed is gone, descent gravity takes over, and landing
 * after the impulse frame leads to PousandoTrafCimaEmPe. Finalizar softens the jump when the state
 * is left mid-air and flushes any pending blood spark.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{

	public class EstadoTrafCimaEmPe : EstadoPersonagem
	{
		public EstadoTrafCimaEmPe(Personagem personagem) : base("TrafCimaEmPe", "BotaoCima", personagem)
		{
		}

		/// <summary>
		/// Written at FrameFinta and read at FrameImpulso.
		/// </summary>
		private bool finta;
		private bool acertouCorpo;
		private DeteccaoColisoesAtaque deteccaoColisoesAtaque;

		private float GravidadeSubida { get { return Constantes.Lourenco.Float("TrafCimaEmPe.GravidadeSubida"); } }
		private float ImpulsoVertical { get { return Constantes.Lourenco.Float("TrafCimaEmPe.ImpulsoVertical"); } }
		private float ImpulsoHorizontal { get { return Constantes.Lourenco.Float("TrafCimaEmPe.ImpulsoHorizontal"); } }
		private float AtritoHorizontal { get { return Constantes.Lourenco.Float("TrafCimaEmPe.AtritoHorizontal"); } }
		private float GravidadeDescida { get { return Constantes.Lourenco.Float("TrafCimaEmPe.GravidadeDescida"); } }
		private float GravidadeCancelamento { get { return Constantes.Lourenco.Float("TrafCimaEmPe.GravidadeCancelamento"); } }

		private int PrimeiroFrameCancel { get { return Constantes.Lourenco.Int("TrafCimaEmPe.PrimeiroFrameCancel"); } }
		private int UltimoFrameCancel { get { return Constantes.Lourenco.Int("TrafCimaEmPe.UltimoFrameCancel"); } }
		private int FrameFinta { get { return Constantes.Lourenco.Int("TrafCimaEmPe.FrameFinta"); } }
		private int FrameImpulso { get { return Constantes.Lourenco.Int("TrafCimaEmPe.FrameImpulso"); } }

		public override bool DeAtaque { get { return true; } }

		protected override IList<FalaEstado> GerarFalasEstado()
		{
			return new List<FalaEstado>
			{
				new FalaEstado("060", 3),
				new FalaEstado("063", 3),
				new FalaEstado("067", 3),
			};
		}

		public override bool PodeCancelarNesteFrame(int frame)
		{
			return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
		}

		/// <summary>
		/// Grounded and airborne follow-ups are both listed, matching the state's grounded start-up
		/// and its jump.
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
				"TrafFrenteEmPe",
				"TrafTrasEmPe",
				"TrafEmPe",
				"Especial1NoAr",
				"TrafBaixoNoAr",
				"TrafFrenteNoAr",
				"TrafTrasNoAr",
				"TrafNoAr",
			};
		}

		/// <summary>
		/// Leaving mid-air before descent gravity is in effect switches to GravidadeCancelamento,
		/// and any upward speed is halved, so a vertical speed of -8 becomes -4.
		/// </summary>
		public override void Finalizar()
		{
			if (personagem.Aceleracao.Y != GravidadeDescida && !personagem.EstaNoChao)
			{
				personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, GravidadeCancelamento);
			}
			if (personagem.Velocidade.Y < 0)
			{
				personagem.Velocidade = new Vector2(personagem.Velocidade.X, personagem.Velocidade.Y / 2);
			}
			InserirSangue();
		}

		protected override void OnInicializar()
		{
			CorrigirLado(false);
			personagem.EstaControlavel = false;
			personagem.Gana += 10;
			acertouCorpo = false;
		}

		public override void Update(int frameAtual)
		{
            InserirSangue();
			if (frameAtual == FrameFinta)
			{
				// True only when down is held on exactly this frame; input on other frames is
				// ignored.
				finta = GetDirecionalVerticalSegurado() == DirecionalSegurado.Baixo;
			}
			if (frameAtual == FrameImpulso)
			{
				if (finta)
				{
					personagem.ControladorEstados.TrocarEstado("CancelarTrafCimaEmPe", 1);
					return;
				}
				personagem.Sprite.ControladorAnimacoes.TrocarAnimacao("BotaoCimaCompleta", false, 0);
                personagem.EstaNoChao = false;
                personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, AtritoHorizontal, 0, 0, GravidadeSubida);
                telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Facão_teste2").Play();
			}
			// An Atrito.X equal to AtritoHorizontal marks the jump physics set at FrameImpulso.
			// Once vertical speed is no longer negative, this call passes zero friction and
			// GravidadeDescida.
			if (personagem.Velocidade.Y >= 0 && personagem.Atrito.X == AtritoHorizontal)
			{
				personagem.AplicarFisica(1, 0, 0, 0, 0, GravidadeDescida);
			}
			personagem.AtualizarFisica();
			// Before FrameImpulso the character is still on the floor, so this guard keeps the
			// landing from firing at once. With FrameImpulso 6, frame 3 returns here.
			if (frameAtual < FrameImpulso || personagem.Posicao.Y < cenario.AlturaChao)
			{
				return;
			}
			personagem.ControladorEstados.TrocarEstado("PousandoTrafCimaEmPe", 1);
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
		/// Only records the hit; InserirSangue adds the blood spark on the next Update or in
		/// Finalizar.
		/// </summary>
		protected override void OnAcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque)
		{
			acertouCorpo = true;
			this.deteccaoColisoesAtaque = deteccaoColisoesAtaque;
		}

		protected override void OnDefendendo()
		{
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Parry 1").Play();
			personagem.FramesFinta = 16;
		}
	}
}
