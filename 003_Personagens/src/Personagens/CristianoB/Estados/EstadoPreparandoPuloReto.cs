/*
 * This is the pre-jump state for a straight jump. On frame 3 it samples the held vertical
 * direction. On frame 4 it switches to PulandoRetoAlto if Cima was held, otherwise to
 * PulandoRetoBaixo. TrafCimaEmPe is the only action listed for it.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
	public class EstadoPreparandoPuloReto : EstadoPersonagem
	{
		/// <summary>
		/// Frame 3 writes this value and frame 4 reads it, so the jump height follows the direction
		/// held one frame before the switch.
		/// </summary>
		private bool puloAlto;

		public EstadoPreparandoPuloReto(Personagem personagem)
			: base("PreparandoPuloReto", "PulaAntecipa", personagem) { }

		/* Métodos Herdados */

		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string> { "TrafCimaEmPe" };
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
			CorrigirLado();
		}

		public override void Update(int frameAtual)
		{
			personagem.AtualizarFisica();

			if (frameAtual == 3)
			{
				puloAlto = (GetDirecionalVerticalSegurado() ==
					EstadoPersonagem.DirecionalSegurado.Cima);
			}

			if (frameAtual == 4)
			{
				personagem.ControladorEstados.TrocarEstado(puloAlto ?
					"PulandoRetoAlto" : "PulandoRetoBaixo");
			}
		}
	}
}
