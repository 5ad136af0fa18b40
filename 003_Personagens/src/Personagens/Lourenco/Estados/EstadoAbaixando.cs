using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados {

    /// <summary>
    /// Transition into the crouch; it hands over to "Abaixado" when the animation ends.
    /// </summary>
    public class EstadoAbaixando : EstadoPersonagem {

        public EstadoAbaixando(Personagem personagem) : base("Abaixando", "Abaixa", personagem) {
        }

        /// <summary>
        /// The widest exit list here: defending, walking, the forward dash and "InterromperAbaixar"
        /// can all leave the crouch transition.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis() {
            return new List<string> {
                "Especial2EmPe", // Estado do ataque "Pescoção"
                "Especial1EmPe", // Estado do ataque "Dor Fantasma"
                "TrafBaixoTrasEmPe", // Estado do ataque "Passa Bala"
                "TrafBaixoEmPe", // Estado do ataque "Escama Bupleuri"
                "TrafCimaEmPe", // Estado do ataque "Garra da Aguia"
                "Agarrar", // Estado do ataque "Agarrao"
                "TrafFrenteEmPe", // Estado do ataque "Passa a Faca"
                "TrafTrasEmPe", // Estado do ataque "Esse Passarinho Eh do Paulo"
                "TrafEmPe", // Estado do ataque "Cospe o Veneno"
                "PrepararDashFrente",
                "PrepararPuloTras", // Estado do movimento "Pulo back"
                "PrepararPuloFrente", // Estado do movimento "Pulo foward"
                "PrepararPuloReto", // Estado do movimento "Pulo foward"
                "DefenderAbaixado",
                "DefenderEmPe",
                "AndarFrente", // Estado do movimento "Gingando Pra Frente"
                "AndarTras", // Estado do movimento "Gingando Pra Tras"
                "InterromperAbaixar" // Estado de cancelamento
            };
        }

        protected override void OnInicializar() {
            this.personagem.EstaControlavel = true;
            // Zeroed on entry so crouching stops any momentum carried from the previous state.
            this.personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
        }

        public override void Update(int frameAtual) {
            // Side is corrected on every frame, not only at entry.
            this.CorrigirLado(false);

            if (AnimacaoChegouAoFim()) {
                personagem.ControladorEstados.TrocarEstado("Abaixado", 1);
            }
        }
    }
}
