/*
 * Defines CristianoB's crouching-down transition state. On entry it makes the character
 * controllable and stops its motion. Each update keeps it facing the opponent, and when the
 * animation finishes it switches to Abaixado. While crouching it offers the same standing attacks,
 * jumps, dash, guards and walks as walking forward does, plus InterromperAbaixar.
 */
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
	
	public class EstadoAbaixando : EstadoPersonagem
	{
        public EstadoAbaixando(Personagem personagem)
            : base("Abaixando", "Abaixa", personagem)
		{
		}

        /// <summary>
        /// Lists the action ids this state allows next. The list is rebuilt on every call.
        /// </summary>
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
            idsProxAcoesPossiveis.Add("AndarFrente");
            idsProxAcoesPossiveis.Add("AndarTras");
            idsProxAcoesPossiveis.Add("InterromperAbaixar");
            return idsProxAcoesPossiveis;
        }
		
		protected override void OnInicializar()
		{
            personagem.EstaControlavel = true;

			// All six physics values are set to zero, so any leftover speed from the previous
			// state is cleared on entry.
			personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
		}
		
		public override void Update(int frameAtual)
		{
			// Passing false keeps the facing correction from changing state, and the returned
			// result is not used here.
			CorrigirLado(false);
			
			if (AnimacaoChegouAoFim())
			{
                // The switch happens only after the crouch-down animation has played through, so
                // Abaixado always starts from the end pose.
                personagem.ControladorEstados.TrocarEstado("Abaixado", 1);
			}
		}
	}
}
