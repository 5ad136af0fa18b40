/*
 * Landing state: control is off on entry and comes back at FrameControlavel, read from
 * New.Constantes.Lourenco, from which point the listed ground actions can fire; the state ends in
 * Gingando when the animation finishes.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
	public class EstadoTrafBaixoNoArPousando : EstadoPersonagem
	{
		#region Construtores
		public EstadoTrafBaixoNoArPousando(Personagem personagem) 
			: base("TrafBaixoNoArPousando", "ArBotaoBaixoChao", personagem) { }
		#endregion

		#region Métodos

		#region Overrides
		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string>
				   {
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

					   "DefenderAbaixado",
					   "DefenderEmPe",
					   "Abaixar",
					   "AndarFrente",
					   "AndarTras"
				   };
		}

		private int FrameControlavel
		{
			get { return New.Constantes.Lourenco.Int("TrafBaixoNoArPousando.FrameControlavel"); }
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
		}

		public override void Update(int frameAtual)
		{
			// If FrameControlavel lies past the animation's end, the switch to Gingando comes
			// first and this state never restores control.
			if(frameAtual == FrameControlavel)
			{
				personagem.EstaControlavel = true;
			}

			// Control is restored before this check, so a FrameControlavel equal to the final
			// frame still takes effect.
			if(AnimacaoChegouAoFim())
			{
				personagem.ControladorEstados.TrocarEstado("Gingando", 1);
			}
		}
		#endregion

		#endregion
	}
}
