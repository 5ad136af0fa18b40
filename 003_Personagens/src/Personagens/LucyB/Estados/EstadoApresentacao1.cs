/*
 * This intro state keeps control off. On the frame equal to FrameFala it plays one of three lines
 * chosen by the opponent's type, and it switches to Gingando when the animation ends.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
	public class EstadoApresentacao1 : EstadoPersonagem
	{
		readonly FalaEstado falaNormal = new FalaEstado("019", 4),
			falaCristiano = new FalaEstado("023", 4), falaLucyB = new FalaEstado("025", 4);

		public EstadoApresentacao1(Personagem personagem)
			: base("Apresentacao1", "ApresentacaoBSideP1", personagem) { }

		/* Constantes */

		private float FrameFala
		{
			get { return Constantes.LucyB.Float("Apresentacao1.FrameFala"); }
		}

		/* Métodos Herdados */

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
		}

		public override void Update(int frameAtual)
		{
			// FrameFala is a float compared with the int frame, so it matches only when the
			// configured value is a whole number.
			if (frameAtual == FrameFala)
			{
				// The type checks run in order. A PersonagemCristiano opponent gets falaCristiano,
				// a PersonagemLucyB opponent gets falaLucyB, and any other opponent gets
				// falaNormal.
				if (adversario is PersonagemCristiano)
				{
					personagem.ControladorFalas.ReproduzirFala(falaCristiano);
				}

				else if (adversario is PersonagemLucyB)
				{
					personagem.ControladorFalas.ReproduzirFala(falaLucyB);
				}

				else
				{
					personagem.ControladorFalas.ReproduzirFala(falaNormal);
				}
			}

			if (AnimacaoChegouAoFim())
			{
				personagem.ControladorEstados.TrocarEstado("Gingando");
			}
		}
	}
}
