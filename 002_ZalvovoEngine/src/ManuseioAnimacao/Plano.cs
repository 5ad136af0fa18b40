using System;
using System.Collections.Generic;
using System.Linq;

namespace Zalvovo.Engine.ManuseioAnimacao
{
	/// <summary>
	/// Classe base do plano de animação.
	/// </summary>
	public abstract class Plano
	{
		#region Campos globais de classe.

		private List<Camada> camadas;
		private int duracaoFrames;

		#endregion

		#region Propriedades.

		/// <summary>
		/// Camadas do plano de animação.
		/// </summary>
		public List<Camada> Camadas
		{
			// Never returns null. A null assigned to the setter is replaced by an empty list on
			// the next read.
			get { return camadas ?? (camadas = new List<Camada>()); }
			set
			{
				// Handlers are removed from the old list before it is replaced, so its layers stop
				// triggering recalculation.
				foreach (Camada camada in Camadas)
				{
					camada.AlterouDuracaoFrames -= CamadaAlterouDuracaoFrames;
				}

				camadas = value;
				RecalcularDuracaoFrames();

				foreach (Camada camada in Camadas)
				{
					// Removing before adding avoids a double handler when the same layer appears
					// twice in the list.
					camada.AlterouDuracaoFrames -= CamadaAlterouDuracaoFrames;
					camada.AlterouDuracaoFrames += CamadaAlterouDuracaoFrames;
				}
			}
		}

		public int DuracaoFrames
		{
			get { return duracaoFrames; }
			private set
			{
				// The event is raised on every recompute, even when the value is unchanged, and
				// propagates to the owning Animacao.
				duracaoFrames = value;
				OnAlterouDuracaoFrames();
			}
		}

		#endregion

		#region Métodos abstratos.

		protected abstract Camada InstanciarCamada();

		#endregion

		#region EventHandler AlterouDuracaoFrames.

		public event EventHandler AlterouDuracaoFrames;

		private void OnAlterouDuracaoFrames()
		{
			if (AlterouDuracaoFrames != null)
			{
				AlterouDuracaoFrames(this, new EventArgs());
			}
		}
		#endregion

		#region Métodos auxiliares de camadas.

		private void CamadaAlterouDuracaoFrames(object sender, EventArgs e)
		{
			RecalcularDuracaoFrames();
		}

		private void RecalcularDuracaoFrames()
		{
			// An empty plane has 0 frames. Otherwise the duration is the largest layer duration.
			int realFrame = 0;

			foreach (Camada camada in Camadas)
			{
				if (camada.DuracaoFrames > realFrame)
				{
					realFrame = camada.DuracaoFrames;
				}
			}

			DuracaoFrames = realFrame;
		}

		/// <summary>
		/// Cria uma nova camada no plano de animação.
		/// </summary>
		public Camada CriarCamada(Camada camadaDePartida = null)
		{
			var camada = InstanciarCamada();
			// The first key frame is created before insertion, so the recompute below already sees
			// the layer's length.
			camada.CriarQuadroChave(1, 1, false);

			//Calcula a posição da nova camada.
			int posicao = 0;
			if (camadaDePartida != null)
			{
				// The new layer takes the starting layer's index and pushes it one step forward.
				// Without a starting layer it goes to index 0, the back.
				posicao = Camadas.IndexOf(camadaDePartida);
			}

			camada.AlterouDuracaoFrames += CamadaAlterouDuracaoFrames;
			Camadas.Insert(posicao, camada);
			RecalcularDuracaoFrames();

			return camada;
		}

		/// <summary>
		/// Exclui uma camada do plano de animação.
		/// </summary>
		/// <param name="camada">Camada que será excluída.</param>
		public void ExcluirCamada(Camada camada)
		{
			if (camada == null)
			{
				return;
			}

			if (Camadas.Remove(camada))
			{
				camada.AlterouDuracaoFrames -= CamadaAlterouDuracaoFrames;
				RecalcularDuracaoFrames();
			}
		}

		public Camada GetCamada(int indice)
		{
			// An out-of-range index returns null instead of throwing.
			if (indice < 0 || indice + 1 > Camadas.Count)
			{
				return null;
			}

			return Camadas[indice];
		}

		/// <summary>
		/// Leva a camada para traz em relação as outras camadas.
		/// </summary>
		public void LevarCamadaParaTras(Camada camada)
		{
			if (camada == null || Camadas.Count < 2)
			{
				return;
			}

			int indiceCamada = Camadas.IndexOf(camada);

			if (indiceCamada == 0)
			{
				return;
			}

			// Index 0 is the back. Swapping changes only the order, so no duration recompute is
			// needed.
			Camada camadaAnterior = Camadas[indiceCamada - 1];
			Camadas[indiceCamada - 1] = camada;
			Camadas[indiceCamada] = camadaAnterior;
		}

		/// <summary>
		/// Leva a camada para Frente em relação as outras camadas.
		/// </summary>
		public void LevarCamadaParaFrente(Camada camada)
		{
			if (camada == null || Camadas.Count < 2)
			{
				return;
			}

			int indiceCamada = Camadas.IndexOf(camada);

			if (indiceCamada == Camadas.Count - 1)
			{
				return;
			}

			Camada camadaAnterior = Camadas[indiceCamada + 1];
			Camadas[indiceCamada + 1] = camada;
			Camadas[indiceCamada] = camadaAnterior;
		}
		#endregion
	}
}
