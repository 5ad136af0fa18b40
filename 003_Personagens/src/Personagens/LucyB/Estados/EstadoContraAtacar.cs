using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
	public class EstadoContraAtacar : EstadoPersonagem
	{
		public EstadoContraAtacar(Personagem personagem)
			: base("ContraAtacar", "Defesa04ContraAtaque", personagem) { }

		/* Constantes */

		private int FrameSom
		{
			get { return Constantes.LucyB.Int("ContraAtacar.FrameSom"); }
		}

		/* Propriedades Herdadas */

		public override bool DeAtaque
		{
			// Reported as an attack, so AcaoTrafBaixoEmPe permits a cancel from it only after a
			// hit.
			get { return true; }
		}

		/* Outros */

		protected override IList<FalaEstado> GerarFalasEstado()
		{
			return new List<FalaEstado>
			{
				new FalaEstado("006", 4), new FalaEstado("007", 4)
			};
		}

		/* Métodos Herdados */

		protected override void OnInicializar()
		{
			CorrigirLado();
			personagem.EstaControlavel = false;
			// Entry subtracts a fixed 100 Gana, so 300 becomes 200.
			personagem.Gana -= 100;
			personagem.ExecutouContraAtaque = true;
		}

		public override void Update(int frameAtual)
		{
			if (frameAtual == FrameSom)
			{
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
			}

			personagem.AtualizarFisica();

			if (AnimacaoChegouAoFim())
			{
				personagem.ControladorEstados.TrocarEstado("Gingando");
			}
		}
	}
}
