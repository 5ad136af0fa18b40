/*
 * Abstract keyframe covering frames FrameInicial through FrameFinal, with an optional origin.
 * Changes to start or duration raise AlterouDuracaoFrames, which Camada uses to recompute its
 * length. Origin changes raise AlterouConteudo with false, and subclasses pass true when the size
 * changes. Each setter returns early on an equal value, so no event fires for it.
 */
using System;
using Microsoft.Xna.Framework;

namespace Zalvovo.Engine.ManuseioAnimacao
{
	/// <summary>
	/// Quadro-chave de uma camada: mostra seu conteúdo do FrameInicial por DuracaoFrames frames.
	/// </summary>
	public abstract class QuadroChave
	{
		private int frameInicial;
		private int duracaoFrames;
		private Vector2? origem;

		public int FrameInicial
		{
			get { return frameInicial; }
			set
			{
				if (frameInicial == value)
				{
					return;
				}

				frameInicial = value;
				// A start change also fires the duration event because moving the start moves
				// FrameFinal.
				OnAlterouDuracaoFrames();
			}
		}

		public int DuracaoFrames
		{
			get { return duracaoFrames; }
			set
			{
				if (duracaoFrames == value)
				{
					return;
				}

				duracaoFrames = value;
				OnAlterouDuracaoFrames();
			}
		}

		public int FrameFinal
		{
			// Start 4 with duration 2 ends at 5; duration 0 ends before the start and covers no
			// frame.
			get { return frameInicial + duracaoFrames - 1; }
		}

		public Vector2? Origem
		{
			get { return origem; }
			set
			{
				if (origem == value)
				{
					return;
				}

				origem = value;
				OnAlterouConteudo(false);
			}
		}

		public virtual Vector2 OrigemFinal
		{
			get { return Origem ?? Vector2.Zero; }
		}

		public abstract bool EstaVazio { get; }

		public abstract Vector2 Tamanho { get; set; }

		public abstract bool Redimensionavel { get; }

		public abstract void ClonarDe(QuadroChave quadroChave);

		public event EventHandler AlterouDuracaoFrames;

		private void OnAlterouDuracaoFrames()
		{
			if (AlterouDuracaoFrames != null)
			{
				AlterouDuracaoFrames(this, new EventArgs());
			}
		}

		/// <summary>
		/// Avisa que o conteúdo mudou; o argumento diz se o tamanho do quadro-chave também mudou.
		/// </summary>
		public event EventHandler<bool> AlterouConteudo;

		protected void OnAlterouConteudo(bool alterouTamanho)
		{
			if (AlterouConteudo != null)
			{
				AlterouConteudo(this, alterouTamanho);
			}
		}
	}
}
