using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados {

    /// <summary>
    /// Short forward dash: controllable for its whole length, so any listed action can interrupt it
    /// until the animation ends.
    /// </summary>
    public class EstadoDashFrenteCurto : EstadoPersonagem {

        public EstadoDashFrenteCurto(Personagem personagem) : base("DashFrenteCurto", "DashFrente01", personagem) {
        }

        /// <summary>
        /// Read from Constantes on every access, so tuning changes apply from the next dash.
        /// </summary>
        private float Atrito { get { return Constantes.Cristiano.Float("DashFrenteCurto.Atrito");  } }
        private float ImpulsoHorizontal { get { return Constantes.Cristiano.Float("DashFrenteCurto.ImpulsoHorizontal"); } }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis() {
            // Only attacks and jumps can interrupt the dash; walking, defending and other dashes
            // are not listed.
            return new List<string> {
                "Especial2EmPe", // Estado do ataque "Tiro Cubano"
                "Especial1EmPe", // Estado do ataque "Golinho Solitario"
                "TrafBaixoTrasEmPe", // Estado do ataque "Nunca te De Bebida"
                "TrafBaixoEmPe", // Estado do ataque "Alto Volume"
                "TrafCimaEmPe", // Estado do ataque "Tapa de Jupiter"
                "TrafFrenteEmPe", // Estado do ataque "Soja"
                "TrafTrasEmPe", // Estado do ataque "Forca do Dragao"
                "TrafEmPe", // Estado do ataque "Baforada"
                "PrepararPuloTras", // Estado do movimento "Pulo back"
                "PrepararPuloFrente", // Estado do movimento "Pulo foward"
                "PrepararPuloReto", // Estado do movimento "Pulo foward"
            };
        }

        protected override void OnInicializar() {
            this.personagem.EstaControlavel = true;
            this.personagem.AplicarFisica(this.ImpulsoHorizontal, 0, this.Atrito, 0, 0, 0, true);
            // The spark flag is the opposite of facing; the back dash passes facing unchanged.
            this.telaLuta.InserirSpark(new Dash(this.personagem.Posicao, !this.personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
        }

        public override void Update(int frameAtual) {
            // Physics advances before the end check, so the last frame still moves.
            personagem.AtualizarFisica();

            if (AnimacaoChegouAoFim()) {
                // Zeroed before switching so Gingando does not inherit the dash speed or friction.
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }

        }
    }
}
