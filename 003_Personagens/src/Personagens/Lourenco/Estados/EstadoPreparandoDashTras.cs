/*
 * Start-up of Lourenco's backward dash. Control is removed on entry, and the cancel line plays if
 * an attack was interrupted. The held direction is sampled at frame 4, and at frame 5 the state
 * branches to the long or short backward dash.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados {

    public class EstadoPreparandoDashTras : EstadoPersonagem {

        public EstadoPreparandoDashTras(Personagem personagem) : base("PreparandoDashTras", "Dash00", personagem) {
        }

        protected override void OnInicializar() {
            this.personagem.EstaControlavel = false;

            // The cancel line plays only when the current state's id matches one of these seven
            // standing attacks.
            if (personagem.ControladorEstados.EstadoAtual.Id == "Especial2EmPe" ||
                personagem.ControladorEstados.EstadoAtual.Id == "Especial1EmPe" ||
                personagem.ControladorEstados.EstadoAtual.Id == "TrafBaixoEmPe" ||
                personagem.ControladorEstados.EstadoAtual.Id == "TrafCimaEmPe" ||
                personagem.ControladorEstados.EstadoAtual.Id == "TrafFrenteEmPe" ||
                personagem.ControladorEstados.EstadoAtual.Id == "TrafTrasEmPe" ||
                personagem.ControladorEstados.EstadoAtual.Id == "TrafEmPe"
            ) {
                personagem.ControladorFalas.ReproduzirFala(falaCancelamento);
            }
        }

        /// <summary>
        /// Written at frame 4 and read at frame 5; the branch depends only on that one sample.
        /// </summary>
        private bool longo;
        private readonly FalaEstado falaCancelamento = new FalaEstado("122", 2); // Dash cancelando ataque
        public override void Update(int frameAtual) {
            if (frameAtual == 4) {
                // Holding back at frame 4 picks the long dash; any other input, neutral included,
                // picks the short one.
                this.longo = this.GetDirecionalHorizontalSegurado() == DirecionalSegurado.Tras;
            }

            if (frameAtual == 5) {
                this.personagem.ControladorEstados.TrocarEstado(this.longo ? "DashTrasLongo" : "DashTrasCurto", 1);
            }
        }
    }
}
