/*
 * Grab follow-up state that removes control and plays the grab sound on entry, then returns to
 * Gingando once the animation ends.
 */
namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
	public class EstadoAgarraoContinua : Jogabilidade.EstadoPersonagem
	{
		#region Construtores

		public EstadoAgarraoContinua(Personagem personagem) : base("AgarraoContinua", "Agarra01PegaTras", personagem) { }

		#endregion

		#region Métodos

		#region Overrides

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
			Engine.Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Agarrao_Pegando").Play();
		}

		public override void Update(int frameAtual)
		{
			// This is the only exit, so the length of Agarra01PegaTras decides how long control
			// stays off.
			if(AnimacaoChegouAoFim())
			{
				personagem.ControladorEstados.TrocarEstado("Gingando", 1);
			}
		}

		#endregion

		#endregion
	}
}
