/*
 * Plays Lucy's recovery after cancelling her standing up attack. Control is removed on entry,
 * physics keeps advancing each frame, and the state returns to Gingando when the animation ends.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
	public class EstadoCancelarTrafCimaEmPe : EstadoPersonagem
	{
		public EstadoCancelarTrafCimaEmPe(Personagem personagem) :
			base("CancelarTrafCimaEmPe", "BotaoCimaCancela", personagem)
		{
		}

		protected override IList<FalaEstado> GerarFalasEstado()
		{
			var falas = new List<FalaEstado>();
			falas.Add(new FalaEstado("078", 3));
			falas.Add(new FalaEstado("079", 3));
			falas.Add(new FalaEstado("080", 3));
			return falas;
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
		}
		public override void Update(int frameAtual)
		{
			// Physics still advances here, so any momentum left from the cancelled attack keeps
			// moving the character until friction stops it.
			personagem.AtualizarFisica();
			if (AnimacaoChegouAoFim())
				personagem.ControladorEstados.TrocarEstado("Gingando", 1);
		}
	}
}
