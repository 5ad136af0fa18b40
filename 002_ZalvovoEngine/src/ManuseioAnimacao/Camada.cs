/*
 * Abstract layer that keeps keyframes ordered by FrameInicial and tracks its length as the
 * greatest FrameFinal among them. Subclasses only supply the keyframe type through
 * InstanciarQuadroChave. The layer listens to each keyframe's AlterouDuracaoFrames to recompute
 * its length, and raises its own event only when that length actually changes.
 */
using System;
using System.Collections.Generic;

namespace Zalvovo.Engine.ManuseioAnimacao
{
	/// <summary>
	/// Camada de um plano: sequência de quadros-chave; sua duração vai até o último frame do último quadro-chave.
	/// </summary>
	public abstract class Camada
	{
		private List<QuadroChave> quadrosChave;
		private int duracaoFrames;

		public List<QuadroChave> QuadrosChave
		{
			get { return quadrosChave ?? (quadrosChave = new List<QuadroChave>()); }
			set
			{
				// Unsubscribes from the old list before the swap; assigning null leaves an empty
				// list, created on the next read.
				foreach (QuadroChave quadroChave in QuadrosChave)
				{
					quadroChave.AlterouDuracaoFrames -= QuadroChaveAlterouDuracaoFrames;
				}

				quadrosChave = value;

				foreach (QuadroChave quadroChave in QuadrosChave)
				{
					quadroChave.AlterouDuracaoFrames += QuadroChaveAlterouDuracaoFrames;
				}

				RecalcularDuracaoFrames();
			}
		}

		public int DuracaoFrames
		{
			get { return duracaoFrames; }
			private set
			{
				if (duracaoFrames == value)
				{
					return;
				}

				duracaoFrames = value;
				OnAlterouDuracaoFrames();
			}
		}

		protected abstract QuadroChave InstanciarQuadroChave();

		/// <summary>
		/// Quadro-chave mostrado no frame (contado a partir de 1), ou null se nenhum cobre o frame.
		/// </summary>
		public QuadroChave QuadroChavePorFrame(int frame)
		{
			foreach (QuadroChave quadroChave in QuadrosChave)
			{
				// When keyframes overlap, the first one in list order that covers the frame wins.
				if (frame >= quadroChave.FrameInicial && frame <= quadroChave.FrameFinal)
				{
					return quadroChave;
				}
			}

			return null;
		}

		public QuadroChave CriarQuadroChave(int frameInicial, int duracaoFrames, bool clonarQuadroAnterior)
		{
			QuadroChave quadroChave = InstanciarQuadroChave();
			// Clones whichever keyframe covers the previous frame; for frameInicial 6, that is the
			// one covering frame 5.
			QuadroChave quadroAnterior = QuadroChavePorFrame(frameInicial - 1);

			if (clonarQuadroAnterior && quadroAnterior != null)
			{
				quadroChave.ClonarDe(quadroAnterior);
			}

			quadroChave.FrameInicial = frameInicial;
			quadroChave.DuracaoFrames = duracaoFrames;
			// Subscribing only after setting the frames means those sets notify nobody, so the
			// explicit recalculation below covers them.
			quadroChave.AlterouDuracaoFrames += QuadroChaveAlterouDuracaoFrames;

			// Inserts before the first keyframe that starts later, which keeps the list sorted; a
			// keyframe with an equal start goes after the existing ones.
			int posicao = QuadrosChave.FindIndex(quadro => quadro.FrameInicial > frameInicial);
			QuadrosChave.Insert(posicao < 0 ? QuadrosChave.Count : posicao, quadroChave);
			RecalcularDuracaoFrames();

			return quadroChave;
		}

		public event EventHandler AlterouDuracaoFrames;

		private void OnAlterouDuracaoFrames()
		{
			if (AlterouDuracaoFrames != null)
			{
				AlterouDuracaoFrames(this, new EventArgs());
			}
		}

		private void QuadroChaveAlterouDuracaoFrames(object sender, EventArgs e)
		{
			RecalcularDuracaoFrames();
		}

		private void RecalcularDuracaoFrames()
		{
			// An empty layer yields 0; keyframes spanning 1–3 and 4–5 yield 5.
			int ultimoFrame = 0;

			foreach (QuadroChave quadroChave in QuadrosChave)
			{
				ultimoFrame = Math.Max(ultimoFrame, quadroChave.FrameFinal);
			}

			DuracaoFrames = ultimoFrame;
		}
	}
}
