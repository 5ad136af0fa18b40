/*
 * This state keeps the character uncontrollable while physics runs and the Defesa03Quebra
 * animation plays, then returns to Gingando once the animation finishes.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
	public class EstadoDefenderEmPeQuebrando : EstadoPersonagem
	{
		
		public EstadoDefenderEmPeQuebrando(Personagem personagem)
			: base("DefenderEmPeQuebrando", "Defesa03Quebra", personagem) { }

		/* Métodos Herdados */

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
		}

		public override void Update(int frameAtual)
		{
			personagem.AtualizarFisica();

			if (AnimacaoChegouAoFim())
			{
				personagem.ControladorEstados.TrocarEstado("Gingando");
			}
		}
	}
}
