/*
 * Opening of a grab. The character is grounded, uncontrollable and stopped. A body hit moves
 * straight to AgarraoContinua. Otherwise the character returns to Gingando when the animation
 * finishes.
 */
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
	public class EstadoAgarraoComeco : EstadoPersonagem
	{
		public EstadoAgarraoComeco(Personagem personagem) : base("AgarraoComeco", "Agarrao00", personagem) { }

		protected override void OnInicializar()
		{
			personagem.EstaNoChao = true;
			personagem.EstaControlavel = false;
			personagem.AplicarFisica(0f, 0f, 0f, 0f, 0f, 0f, true);
		}

		protected override void OnAcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque)
		{
			personagem.ControladorEstados.TrocarEstado("AgarraoContinua", 1);
		}

		public override void Update(int frameAtual)
		{
			if (AnimacaoChegouAoFim())
				personagem.ControladorEstados.TrocarEstado("Gingando", 1);
		}
	}
}
