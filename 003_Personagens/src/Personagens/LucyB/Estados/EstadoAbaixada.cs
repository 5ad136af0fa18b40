/*
 * Crouching idle for LucyB: entry makes the character controllable and stops all motion, the
 * allowed follow-ups cover attacks, specials, grab, dashes, jumps, blocks, walking and standing
 * up, and each frame only facing is checked.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoAbaixada : EstadoPersonagem
    {
        public EstadoAbaixada(Personagem personagem)
            : base("Abaixada", "Abaixado", personagem)
        {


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
                "PrepararDashTras", 
                "PrepararDashFrente", 
                "PrepararPuloTras", 
                "PrepararPuloFrente",
                "PrepararPuloReto",
                "DefenderAbaixada",
                "DefenderEmPe",
				"AndarFrente", 
                "AndarTras",
                "LevantarAbaixada"
			};
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            // Every physics argument is zero, so crouching starts from rest.
            personagem.AplicarFisica(0f, 0, 0, 0, 0, 0);
        }
        #endregion

        #region Interface

        public override void Update(int frameAtual)
        {
            // No physics is advanced here; when CorrigirLado reports a side correction, the turn
            // plays through VirandoAbaixada.
            if (CorrigirLado())
            {
                personagem.ControladorEstados.TrocarEstado("VirandoAbaixada");
            }
        }

        #endregion
    }
}
