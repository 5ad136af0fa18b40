
/*
 * Grab escape state: on entry it pins the character to the ground without control, forces the
 * opponent into AgarraoEmpurrado and plays two sounds, then returns to Gingando when its own
 * animation ends.
 */
namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
	public class EstadoAgarraoEscapando : Jogabilidade.EstadoPersonagem
	{
		#region Construtores

		public EstadoAgarraoEscapando(Personagem personagem) : base("AgarraoEscapando", "AgarraoEscapa", personagem) { }

		#endregion

		#region Métodos

		#region Overrides

		protected override void OnInicializar()
		{
			personagem.EstaNoChao = true;
			personagem.EstaControlavel = false;
			adversario.ControladorEstados.TrocarEstado("AgarraoEmpurrado", 1);

			// The opponent's animation controller gets one extra Update only when that opponent is
			// player one.
			if(adversario.IndiceJogador == IndiceJogador.Um)
			{
				adversario.Sprite.ControladorAnimacoes.Update();
			}

			Engine.Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
			Engine.Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Agarrao_Escape").Play();
		}

		public override void Update(int frameAtual)
		{
			if(AnimacaoChegouAoFim())
			{
				personagem.ControladorEstados.TrocarEstado("Gingando", 1);
			}
		}

		#endregion

		#endregion
	}
}
