/*
 * Backward dash startup with control withheld. At frame 4 it samples whether back is held. At
 * frame 5 it switches to DashTrasLongo if back was held, otherwise to DashTrasCurto.
 */
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
	public class EstadoPreparandoDashTras : EstadoPersonagem
	{
        public EstadoPreparandoDashTras(Personagem personagem)
            : base("PreparandoDashTras", "Dash00", personagem) { }

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
		}

		bool longo;

		public override void Update(int frameAtual)
		{
			if (frameAtual == 4)
				longo = GetDirecionalHorizontalSegurado() == DirecionalSegurado.Tras;
			if (frameAtual == 5)
				personagem.ControladorEstados.TrocarEstado(longo ? "DashTrasLongo" : "DashTrasCurto", 1);
		}
	}
}
