/*
 * Plays animations taken by id from a DepositoAnimacoes, one frame per Update. TrocarAnimacao and
 * ReiniciarAnimacao both go through Posicionar, which sets the pause flag, the frame and forward
 * direction, and then each raises its own event. At the end of an animation, a null Loop parks on
 * the last frame and marks it ended, while a Loop sends the frame back according to its type.
 * Because AnimacaoEncerrada starts true, Update does nothing until an animation is set.
 */
using System;
using Zalvovo.Ecs;

namespace Zalvovo.Engine.ManuseioAnimacao.Animacoes
{
	/// <summary>
	/// Toca as animações de um depósito: avança um frame por Update e volta ao fim como o Loop da animação diz.
	/// </summary>
	public class ControladorAnimacoes : Component
	{
		private readonly DepositoAnimacoes depositoAnimacoes;
		private TipoOrdem ordem;
		private bool pausada;

		public Animacao AnimacaoAtual { get; private set; }

		public int FrameAtual { get; private set; }

		public bool AnimacaoEncerrada { get; private set; }

		public bool TocandoAnimacao
		{
			get { return AnimacaoAtual != null && !pausada && !AnimacaoEncerrada; }
		}

		public event EventHandler TrocouAnimacao;

		public event EventHandler ReiniciouAnimacao;

		public ControladorAnimacoes(DepositoAnimacoes depositoAnimacoes)
		{
			this.depositoAnimacoes = depositoAnimacoes;
			AnimacaoEncerrada = true;
		}

		/// <summary>
		/// Passa a tocar a animação a partir de frameInicial (o próximo Update mostra o frame seguinte); pausada, fica parada nele.
		/// </summary>
		public void TrocarAnimacao(string idAnimacao, bool pausada = false, int frameInicial = 0)
		{
			AnimacaoAtual = depositoAnimacoes.ObterAnimacao(idAnimacao);
			Posicionar(pausada, frameInicial);

			if (TrocouAnimacao != null)
			{
				TrocouAnimacao(this, new EventArgs());
			}
		}

		public void ReiniciarAnimacao(bool pausada = false, int frameInicial = 0)
		{
			Posicionar(pausada, frameInicial);

			if (ReiniciouAnimacao != null)
			{
				ReiniciouAnimacao(this, new EventArgs());
			}
		}

		/// <summary>
		/// Moves the frame and clears the ended flag, but keeps pause and direction and raises no
		/// event.
		/// </summary>
		public void DeslocarParaOFrame(int frame)
		{
			FrameAtual = frame;
			AnimacaoEncerrada = false;
		}

		public void Update()
		{
			if (!TocandoAnimacao)
			{
				return;
			}

			int duracao = AnimacaoAtual.DuracaoFrames;
			Loop loop = AnimacaoAtual.Loop;
			int proximoFrame = ordem == TipoOrdem.Crescente ? FrameAtual + 1 : FrameAtual - 1;

			if (proximoFrame > duracao)
			{
				if (loop == null)
				{
					FrameAtual = duracao;
					AnimacaoEncerrada = true;
					return;
				}

				// Example with DuracaoFrames 10 and FrameInicio 3: Circular goes from 10 to 3;
				// Pendular goes from 10 to 9, counts down, and at 3 turns back to 4.
				if (loop.Tipo == TipoLoop.Circular)
				{
					proximoFrame = loop.FrameInicio;
				}
				else
				{
					ordem = TipoOrdem.Decrescente;
					proximoFrame = Math.Max(loop.FrameInicio, duracao - 1);
				}
			}
			else if (loop != null && ordem == TipoOrdem.Decrescente && proximoFrame < loop.FrameInicio)
			{
				ordem = TipoOrdem.Crescente;
				proximoFrame = Math.Min(loop.FrameInicio + 1, duracao);
			}

			FrameAtual = proximoFrame;
		}

		private void Posicionar(bool pausada, int frameInicial)
		{
			this.pausada = pausada;
			FrameAtual = frameInicial;
			AnimacaoEncerrada = false;
			ordem = TipoOrdem.Crescente;
		}
	}
}
