/*
 * Stop after a forward walk for LucyB: entry makes the character controllable and halts motion,
 * any listed action can cut in, and once the stopping animation ends the character returns to
 * Gingando.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
	
	public class EstadoParandoAndarFrente:EstadoPersonagem
	{
        public EstadoParandoAndarFrente(Personagem personagem)
            : base("ParandoAndarFrente", "CaminhandoFrentePara", personagem) {

		   
		}

		#region Privados
		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			// Walking forward or back is allowed again, so the stop can be cancelled straight into
			// movement.
			return new List<string>
			{
				"Especial2EmPe",
				"Especial1EmPe",
				"TrafBaixoTrasEmPe",
				"TrafBaixoEmPe",
				"TrafCimaEmPe",
				"Agarrar",
				"TrafFrenteEmPe",
				"TrafTrasEmPe",
				"TrafEmPe",
                "PrepararDashTras", 
                "PrepararDashFrente", 
                "PrepararPuloTras", 
                "PrepararPuloFrente",
                "PrepararPuloReto", 
                "DefenderAbaixada",
                "DefenderEmPe",
                "Abaixar",
				"AndarFrente", 
                "AndarTras"
			};
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = true;
			personagem.AplicarFisica(0f, 0, 0, 0, 0, 0);
		}
		#endregion

		#region Interface

		public override void Update(int frameAtual)
		{
            // No physics is advanced, so the character holds position until the animation
            // finishes.
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando");
            }
		}

	    #endregion
	}
}
