/*
 * Walking-forward state for Cristiano: entry sets a constant horizontal speed, each frame advances
 * physics and checks facing, and exit halts the character only if it is still moving at exactly
 * the walking speed.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoAndandoFrente 
        : EstadoPersonagem
    {
		/// <summary>
		/// Looked up in the Cristiano constants on every access, so entry and exit both use the
		/// current value.
		/// </summary>
		private float VelocidadeHorizontal
		{
			get { return Constantes.Cristiano.Float("AndandoFrente.VelocidadeHorizontal"); }
		}

		public EstadoAndandoFrente(Personagem personagem)
			: base("AndandoFrente", "AndaFrente", personagem) {


		    
		}

		#region Privados
		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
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
				"PrepararDashFrente", 
				"PrepararPuloTras", 
				"PrepararPuloFrente",
				"PrepararPuloReto", 
				"DefenderAbaixado",
				"DefenderEmPe",
				"Abaixar", 
				"PararAndarFrente"
			};
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = true;
			personagem.AplicarFisica(VelocidadeHorizontal, 0, 0, 0, 0, 0);
		}
		#endregion

		#region Interface

		public override void Finalizar()
		{
			// Magnitudes are compared so the check matches whichever way the character faces; a
			// speed that something else has changed is left as it is.
			if (Math.Abs(personagem.Velocidade.X) == Math.Abs(VelocidadeHorizontal))
			{
				personagem.Velocidade = Vector2.Zero;
			}
		}

		public override void Update(int frameAtual)
		{
			personagem.AtualizarFisica();
			// When CorrigirLado reports a side correction, the walk continues as AndandoTras
			// instead of forward.
			var corrigido = CorrigirLado();
		    if (corrigido)
		    {
                personagem.ControladorEstados.TrocarEstado("AndandoTras");
		    }
		}

	    #endregion
    }
}
