/*
 * Forward dash start-up with control removed. On frame 4 it samples whether forward is held; on
 * frame 5 it switches to CorrendoFrente if it was, otherwise to DashFrenteCurto.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
	public class EstadoPreparandoDashFrente : EstadoPersonagem
	{
		/// <summary>
		/// Written on frame 4 and read on frame 5.
		/// </summary>
		private bool longo;

		public EstadoPreparandoDashFrente (Personagem personagem)
			: base ("PreparandoDashFrente", "DashFrente00", personagem)
		{
		}

		protected override void OnInicializar()
		{
			this.personagem.EstaControlavel = false;
		}

		public override void Update (int frameAtual)
		{
			if (frameAtual == 4)
				this.longo = this.GetDirecionalHorizontalSegurado () == DirecionalSegurado.Frente;
			if (frameAtual == 5)
				this.personagem.ControladorEstados.TrocarEstado (this.longo ? "CorrendoFrente" : "DashFrenteCurto", 1);
		}
	}
}
