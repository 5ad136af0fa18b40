/*
 * Defines CristianoB's forward walk. On entry it sets a constant horizontal speed read from the
 * CristianoB constants. Each update advances the physics and corrects the facing. If the
 * correction reports that the character now faces the other way, the state switches to
 * AndandoTras.
 */
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes;
using System;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
	
	public class EstadoAndandoFrente : EstadoPersonagem
	{
		/// <summary>
		/// The speed is read from the constants table on every access, so changing the table
		/// changes the speed without touching this class.
		/// </summary>
		private float VelocidadeHorizontal
		{
			get
			{
                return New.Constantes.CristianoB.Float("AndandoFrente.VelocidadeHorizontal");
			}
		}
		
        public EstadoAndandoFrente(Personagem personagem)
            : base("AndandoFrente", "AndaFrente", personagem)
		{
			
		}

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            List<string> idsProxAcoesPossiveis = new List<string>();
            idsProxAcoesPossiveis.Add("Especial2EmPe");
            idsProxAcoesPossiveis.Add("Especial1EmPe");
            idsProxAcoesPossiveis.Add("TrafBaixoTrasEmPe");
            idsProxAcoesPossiveis.Add("TrafBaixoEmPe");
            idsProxAcoesPossiveis.Add("TrafCimaEmPe");
            idsProxAcoesPossiveis.Add("Agarrar");
            idsProxAcoesPossiveis.Add("TrafFrenteEmPe");
            idsProxAcoesPossiveis.Add("TrafTrasEmPe");
            idsProxAcoesPossiveis.Add("TrafEmPe");
            idsProxAcoesPossiveis.Add("PrepararDashFrente");
            idsProxAcoesPossiveis.Add("PrepararPuloTras");
            idsProxAcoesPossiveis.Add("PrepararPuloFrente");
            idsProxAcoesPossiveis.Add("PrepararPuloReto");
            idsProxAcoesPossiveis.Add("DefenderAbaixado");
            idsProxAcoesPossiveis.Add("DefenderEmPe");
            idsProxAcoesPossiveis.Add("Abaixar");
            // PararAndarFrente is the only way out of this state that does not start another move.
            idsProxAcoesPossiveis.Add("PararAndarFrente");
            return idsProxAcoesPossiveis;
        }
		
		protected override void OnInicializar()
		{
            personagem.EstaControlavel = true;

			// Only the horizontal speed is nonzero, so the walk stays on the ground and does not
			// accelerate.
			personagem.AplicarFisica(VelocidadeHorizontal, 0, 0, 0, 0, 0, true);
		}
		
		public override void Finalizar()
		{
			// Speed is cleared only when it still matches the walk speed in magnitude. If another
			// state has already set a different speed, for example from a hit, that speed is kept.
			if (Math.Abs(personagem.Velocidade.X) == Math.Abs(VelocidadeHorizontal))
			{
				personagem.Velocidade = Vector2.Zero;
			}
		}
		
		public override void Update(int frameAtual)
		{
			personagem.AtualizarFisica();
			
			// Facing correction runs after the physics step. A true result means the side flipped,
			// and forward input has become backward.
			bool trocouEstadoParaAndandoTras = CorrigirLado(false);
			
			if (trocouEstadoParaAndandoTras)
			{
				personagem.ControladorEstados.TrocarEstado("AndandoTras", 1);
			}
		}
	}
}
