/*
 * Crouch-down transition state. On entry it gives back control and clears physics. Each frame it
 * turns to face the opponent, and once the animation has finished it hands over to "Abaixado".
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados {
    public class EstadoAbaixando : EstadoPersonagem {

        public EstadoAbaixando(Personagem personagem) : base("Abaixando", "Abaixa", personagem) {
            
        }

        /// <summary>
        /// Action ids reachable from this state; "InterromperAbaixar" is the one that backs out of
        /// the crouch.
        /// </summary>
        protected override System.Collections.Generic.ICollection<string> GerarIdsProximasAcoesPossiveis() {
            return new List<string> { "Especial2EmPe", "Especial1EmPe", "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar", "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe", "PrepararDashFrente", "PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto", "DefenderAbaixado", "DefenderEmPe", "AndarFrente", "AndarTras", "InterromperAbaixar" };
        }

        protected override void OnInicializar() {
            this.personagem.EstaControlavel = true;
            // All six numeric arguments are zero, so the character starts the crouch without
            // carried motion.
            this.personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
        }

        public override void Update(int frameAtual) {
            this.CorrigirLado(false);

            // The switch to "Abaixado" only happens after the last animation frame, so the crouch
            // cannot settle early.
            if ( this.AnimacaoChegouAoFim() ) {
                this.personagem.ControladorEstados.TrocarEstado("Abaixado", 1);
            }
        }
    }
}
