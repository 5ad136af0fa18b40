/*
 * Rising-from-crouch state: on entry it gives control back and calls AplicarFisica with all zeros,
 * each update keeps facing corrected, and when the animation ends it switches to Gingando.
 */
namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados {
    using System.Collections.Generic;
    using Zalvovo.TrafMinimal.Jogabilidade;
    using Microsoft.Xna.Framework;
    public class EstadoLevantandoAbaixado : EstadoPersonagem {
        public EstadoLevantandoAbaixado(Personagem personagem) : base("LevantandoAbaixado", "AbaixaFim", personagem) { }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis() {
            // Because control is restored on entry, any of these standing attacks, jumps, guards,
            // walks or InterromperLevantar can leave this state before the animation ends.
            return new List<string> { "Especial2EmPe", "Especial1EmPe", "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar", "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe", "PrepararDashFrente", "PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto", "DefenderAbaixado", "DefenderEmPe", "AndarFrente", "AndarTras", "InterromperLevantar" };
        }

        protected override void OnInicializar() {
            personagem.EstaControlavel = true;
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
        }

        public override void Update(int frameAtual) {
            CorrigirLado(false);
            if (AnimacaoChegouAoFim()) {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
