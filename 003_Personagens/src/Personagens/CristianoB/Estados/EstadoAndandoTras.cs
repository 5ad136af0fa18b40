/*
 * Walking-back state: on entry it gives control and sets the walk speed from constants, then runs
 * physics each update. If the side correction flips the character it switches to walking forward.
 * On exit it stops the character only if the speed still equals the walk speed.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.Engine.Video;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
	public class EstadoAndandoTras : EstadoPersonagem
	{
		/// <summary>
		/// Read from Constantes on every access, so after a reload the next entry and exit check
		/// use the new speed.
		/// </summary>
		private float VelocidadeHorizontal { get { return Constantes.CristianoB.Float("AndandoTras.VelocidadeHorizontal"); } }

		public EstadoAndandoTras(Personagem personagem) :
			base("AndandoTras", "AndaTras", personagem) { }

		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string> { "Especial2EmPe", "Especial1EmPe", "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar",
				"TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe", "PrepararDashTras", "PrepararPuloTras", "PrepararPuloFrente",
				"PrepararPuloReto", "DefenderAbaixado", "DefenderEmPe", "Abaixar", "PararAndarTras" };
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = true;
			personagem.AplicarFisica(VelocidadeHorizontal, 0f, 0f);
		}

		public override void Finalizar()
		{
			// Compares magnitudes, so the walk speed in either direction counts; a velocity that
			// other code has changed is left as it is.
			if (Math.Abs(personagem.Velocidade.X) == Math.Abs(VelocidadeHorizontal))
			{
				personagem.Velocidade = Vector2.Zero;
			}
		}

		public override void Update(int frameAtual)
		{
			personagem.AtualizarFisica();
			// A true result means the facing changed, so this state hands over to AndandoFrente.
			bool mudou = CorrigirLado(false);
			if (mudou)
			{
				personagem.ControladorEstados.TrocarEstado("AndandoFrente", 1);
			}
		}
	}
}
