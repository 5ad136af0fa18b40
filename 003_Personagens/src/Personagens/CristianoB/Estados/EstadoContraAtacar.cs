/*
 * This is CristianoB's counter-attack state. On entry it calls CorrigirLado, locks control,
 * subtracts 100 Gana and sets ExecutouContraAtaque. Each frame it plays a swish on FrameSom,
 * advances physics, and switches to Gingando when the animation ends.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
	public class EstadoContraAtacar : EstadoPersonagem
	{
		public EstadoContraAtacar(Personagem personagem)
			: base("ContraAtacar", "Defesa04ContraAtaque", personagem) { }

		/* Constantes */

		private int FrameSom
		{
			get { return Constantes.CristianoB.Int("ContraAtacar.FrameSom"); }
		}

		/* Propriedades Herdadas */

		public override bool DeAtaque
		{
			// Marked as an attack, so AcaoTrafBaixoEmPe only lets this state be cancelled after it
			// landed a hit.
			get { return true; }
		}

		/* Métodos Herdados */

		protected override void OnInicializar()
		{
			CorrigirLado();
			personagem.EstaControlavel = false;
			personagem.Gana -= 100;
			personagem.ExecutouContraAtaque = true;
		}

		public override void Update(int frameAtual)
		{
			if (frameAtual == FrameSom)
			{
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
			}

			personagem.AtualizarFisica();

			if (AnimacaoChegouAoFim())
			{
				personagem.ControladorEstados.TrocarEstado("Gingando");
			}
		}
	}
}
