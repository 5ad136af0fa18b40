using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
	public class EstadoCancelarTrafCimaEmPe : EstadoPersonagem
	{
		public EstadoCancelarTrafCimaEmPe(Personagem personagem)
			: base("CancelarTrafCimaEmPe", "XCimaTrafCancela", personagem) { }

		/* Outros */

		protected override IList<FalaEstado> GerarFalasEstado()
		{
			return new List<FalaEstado>
			{
				new FalaEstado("078", 3), new FalaEstado("079", 3), new FalaEstado("080", 3)
			};
		}

		/* Métodos Herdados */

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
		}

		public override void Update(int frameAtual)
		{
			// Physics keeps running here, so motion carried in from the previous state continues
			// during this animation.
			personagem.AtualizarFisica();

			if (AnimacaoChegouAoFim())
			{
				personagem.ControladorEstados.TrocarEstado("Gingando");
			}
		}
	}
}
