/*
 * Uncontrollable state that keeps physics running each frame, has one possible line, and goes back
 * to Gingando when the BotaoCimaCancela animation ends.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
	public class EstadoCancelarTrafCimaEmPe : EstadoPersonagem
	{
		#region Construtores

		public EstadoCancelarTrafCimaEmPe(Personagem personagem) 
			: base("CancelarTrafCimaEmPe", "BotaoCimaCancela", personagem) { }

		#endregion

		#region Métodos

		#region Overrides

		protected override IList<FalaEstado> GerarFalasEstado()
		{
			return new List<FalaEstado>()
				   {
					   new FalaEstado("146", 3)
				   };
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
		}

		public override void Update(int frameAtual)
		{
			// Physics runs unconditionally before the end check, so the last frame still moves the
			// character.
			personagem.AtualizarFisica();

			if(AnimacaoChegouAoFim())
			{
				personagem.ControladorEstados.TrocarEstado("Gingando", 1);
			}
		}

		#endregion

		#endregion
	}
}
