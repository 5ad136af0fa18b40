/*
 * Transition from walking forward to standing. Entry keeps Lucy controllable and zeroes every
 * physics argument so she stops moving. Any listed action may interrupt it, and otherwise it
 * returns to Gingando when the animation ends.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoParandoAndarFrente : EstadoPersonagem
    {
        public EstadoParandoAndarFrente(Personagem personagem)
            : base("ParandoAndarFrente", "CaminhandoFrentePara", personagem)
        {
        }

        /// <summary>
        /// The list includes walking in both directions, so she can resume moving before the stop
        /// animation finishes.
        /// </summary>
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
                "Abaixar",
                "AndarFrente",
                "AndarTras"
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            // Passing zero for every physics argument removes the walking velocity as soon as the
            // stopping animation starts.
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
        }

        public override void Update(int frameAtual)
        {
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
