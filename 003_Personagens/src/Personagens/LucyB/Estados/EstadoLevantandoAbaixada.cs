using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados {

    /// <summary>
    /// Control is on from the first frame, and the listed ids are the actions accepted while
    /// rising. The state returns to "Gingando" at animation end.
    /// </summary>
    public class EstadoLevantandoAbaixada : EstadoPersonagem {

        public EstadoLevantandoAbaixada(Personagem personagem) : base("LevantandoAbaixada", "AbaixaFim", personagem) {
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis() {
            // Unlike ParandoAndarTras, this list has no PrepararDashTras or Abaixar, and it adds
            // InterromperLevantar.
            return new List<string> {
                "Especial2EmPe", // Estado do ataque "Frase de Efeito"
                "Especial1EmPe", // Estado do ataque "Joelho de Porco"
                "TrafBaixoTrasEmPe", // Estado do ataque "Bate-Volta"
                "TrafBaixoEmPe", // Estado do ataque "Calcanhar do Socrates"
                "TrafCimaEmPe", // Estado do ataque "Teco-Teco"
                "Agarrar", // Estado do ataque "Agarrao"
                "TrafFrenteEmPe", // Estado do ataque "Feijao"
                "TrafTrasEmPe", // Estado do ataque "Ponta de Mina"
                "TrafEmPe", // Estado do ataque "Lo da Tech"
                "PrepararDashFrente", // Estado do movimento "Dash Para Frente"
                "PrepararPuloTras", // Estado do movimento "Pulo back"
                "PrepararPuloFrente", // Estado do movimento "Pulo foward"
                "PrepararPuloReto", // Estado do movimento "Pulo foward"
                "DefenderAbaixada", // Estado do movimento "Defesa Abaixada"
                "DefenderEmPe", // Estado do movimento "Defesa Em Pé"
                "AndarFrente", // Estado do movimento "Gingando Pra Frente"
                "AndarTras", // Estado do movimento "Gingando Pra Tras"
                "InterromperLevantar"
            };
        }

        protected override void OnInicializar() {
            this.personagem.EstaControlavel = true;
            this.personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
        }

        public override void Update(int frameAtual) {
            // CorrigirLado runs every frame here, not once on entry as in the jump states.
            CorrigirLado(false);

            if (AnimacaoChegouAoFim()) {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
