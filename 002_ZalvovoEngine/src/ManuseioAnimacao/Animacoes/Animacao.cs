/*
 * An animation holds three drawable planes (back, middle, front) and a collision-box plane. Its
 * frame length is the longest of the three drawable planes. It stays current because each plane
 * assigned through AtribuirPlano is subscribed to its AlterouDuracaoFrames event. Renaming goes
 * through a cancellable AlterandoId event before AlterouId, and a loop is accepted only if its
 * start frame lies inside the current length.
 */
using System;

namespace Zalvovo.Engine.ManuseioAnimacao.Animacoes
{
	/// <summary>
	/// Uma animação é um conjunto de planos e suas camadas e quadros-chave para realizar animações no jogo.
	/// Uma animação possui seu próprio eixo de coordenadas e não se movimenta a partir de nenhum ponto inicial.
	/// </summary>
	public class Animacao
	{
		#region Campos globais de classe.

		protected string id;
		protected Loop loop;
		protected PlanoAnimacao planoTras;
		protected PlanoAnimacao planoMeio;
		protected PlanoAnimacao planoFrente;

		#endregion

		#region Construtor.

		public Animacao()
		{
			// Assigning through the properties, not the fields, makes AtribuirPlano subscribe each
			// plane and recalculate the length; the collision plane has no such hook.
			PlanoMeio = new PlanoAnimacao();
			PlanoFrente = new PlanoAnimacao();
			PlanoTras = new PlanoAnimacao();
			PlanoCaixaColisao = new PlanoCaixaColisao();
		}

		#endregion

		#region Métodos de classe.

		/// <summary>
		/// Callers that receive the base Plano can reach any of the four planes; an enum value
		/// outside the four cases throws ArgumentException.
		/// </summary>
		public Plano PlanoPor(TipoPlano tipoPlano)
		{
			switch (tipoPlano)
			{
				case TipoPlano.Meio:
					return PlanoMeio;

				case TipoPlano.Frente:
					return PlanoFrente;

				case TipoPlano.Tras:
					return PlanoTras;

				case TipoPlano.CaixaColisao:
					return PlanoCaixaColisao;

				default:
					throw new ArgumentException("Tipo de plano inválido: " + tipoPlano);
			}
		}

		#endregion

		#region Campo id.

		public string Id
		{
			get { return id; }
			set
			{
				// An unchanged value returns before the blank check and before any event fires.
				if (id == value)
				{
					return;
				}

				if (string.IsNullOrWhiteSpace(value))
				{
					throw new IdVazioException();
				}

				// Handlers may set Cancelar to keep the old id; AlterouId fires only after the new
				// value is stored.
				var args = new AlterandoIdEventArgs(id, value);
				OnAlterandoId(args);

				if (args.Cancelar)
				{
					return;
				}

				id = value;
				OnAlterouId();
			}
		}

		#endregion

		#region Campo loop.

		public Loop Loop
		{
			get { return loop; }
			set
			{
				if (value == loop)
				{
					return;
				}

				if (value != null)
				{
					// The start frame must be in 1..DuracaoFrames, so an animation of length 0
					// rejects every loop; null clears the loop without any check.
					if (value.FrameInicio <= 0 || value.FrameInicio > DuracaoFrames)
					{
						throw new InvalidOperationException("O frame inicial do Loop deve estar na extensão da Animação.");
					}
				}

				loop = value;
			}
		}

		#endregion

		#region Propriedade DuracaoFrames.

		public int DuracaoFrames { get; protected set; }

		#endregion

		#region Campo planoTras.

		public PlanoAnimacao PlanoTras
		{
			get { return planoTras; }
			set { AtribuirPlano(ref planoTras, value); }
		}

		#endregion

		#region Campo planoMeio.

		public PlanoAnimacao PlanoMeio
		{
			get { return planoMeio; }
			set { AtribuirPlano(ref planoMeio, value); }
		}

		#endregion

		#region Campo planoFrente.

		public PlanoAnimacao PlanoFrente
		{
			get { return planoFrente; }
			set { AtribuirPlano(ref planoFrente, value); }
		}

		#endregion

		#region Campo planoCaixaColisao.

		/// <summary>
		/// The collision plane is never subscribed, so its length never affects DuracaoFrames.
		/// </summary>
		public PlanoCaixaColisao PlanoCaixaColisao { get; set; }

		#endregion

		#region Métodos auxiliares de planos.

		/// <summary>
		/// Unsubscribes the old plane first, so a replaced plane no longer triggers recalculation,
		/// then recalculates before subscribing the new one.
		/// </summary>
		private void AtribuirPlano(ref PlanoAnimacao planoAtual, PlanoAnimacao novoPlano)
		{
			//Ao atribuir um novo plano é necessário validar os eventos que monitoram os planos.
			if (planoAtual != null)
			{
				planoAtual.AlterouDuracaoFrames -= PlanoAlterouDuracaoFrames;
			}

			planoAtual = novoPlano;
			RecalcularDuracaoFrames();

			if (planoAtual == null)
			{
				return;
			}

			// Removing before adding keeps a single subscription even when the same plane is
			// assigned again.
			planoAtual.AlterouDuracaoFrames -= PlanoAlterouDuracaoFrames;
			planoAtual.AlterouDuracaoFrames += PlanoAlterouDuracaoFrames;
		}

		protected void RecalcularDuracaoFrames()
		{
			// A null plane counts as 0; for lengths 12, 30 and null the result is 30.
			int frameTras = PlanoTras != null ? PlanoTras.DuracaoFrames : 0;
			int frameMeio = PlanoMeio != null ? PlanoMeio.DuracaoFrames : 0;
			int frameFrente = PlanoFrente != null ? PlanoFrente.DuracaoFrames : 0;

			int realFrame = Math.Max(frameTras, frameMeio);
			realFrame = Math.Max(realFrame, frameFrente);

			DuracaoFrames = realFrame;
		}

		private void PlanoAlterouDuracaoFrames(object sender, EventArgs e)
		{
			RecalcularDuracaoFrames();
		}

		#endregion

		#region EventHandler AlterandoId.

		public event EventHandler<AlterandoIdEventArgs> AlterandoId;

		private void OnAlterandoId(AlterandoIdEventArgs args)
		{
			if (AlterandoId != null)
			{
				AlterandoId(this, args);
			}
		}

		#endregion

		#region EventHandler AlterouId.

		public event EventHandler AlterouId;

		private void OnAlterouId()
		{
			if (AlterouId != null)
			{
				AlterouId(this, new EventArgs());
			}
		}

		#endregion
	}
}
