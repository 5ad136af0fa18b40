/*
 * Cristiano's crouching state. It names the actions that can follow a crouch, and it stops all
 * movement and gives control back on entry. Each frame it checks his facing and switches to the
 * crouched turning state when CorrigirLado reports true.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoAbaixado : EstadoPersonagem
    {
        public EstadoAbaixado(Personagem personagem) : base("Abaixado", "Abaixado", personagem) { }

        /// <summary>
        /// A new list is built on every call. It holds attacks, specials, a grab, dashes, jumps,
        /// guards, walking and "LevantarAbaixado".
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
                "DefenderAbaixado",
                "DefenderEmPe",
                "AndarFrente",
                "AndarTras",
                "LevantarAbaixado"
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            // Zeroes all six physics values so a crouch entered while moving comes to a dead stop.
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
        }

        public override void Update(int frameAtual)
        {
            // CorrigirLado(false) returns a bool. When it is true, the turn is handed to the
            // "VirandoAbaixado" state rather than handled here.
            if (CorrigirLado(false))
                personagem.ControladorEstados.TrocarEstado("VirandoAbaixado");
        }
    }
}
