/*
 * Action that enters the aerial block cycle state; it fires only when the character is
 * controllable, airborne and the opponent's current state counts as an attack.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes {

    public class AcaoDefenderNoArCiclo : AcaoPersonagem {

        public AcaoDefenderNoArCiclo(Personagem personagem) : base("DefenderNoArCiclo", "DefenderNoArCiclo", "SegurarTras", personagem) {
        }

        public override bool InverterDirecionalHorizontal {
            // Returns true, mirroring the horizontal direction, while the opponent is on the left.
            get { return this.AdversarioEstaNaEsquerda(); }
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame() {
            // The cast expects the opponent's current state to be an EstadoPersonagem.
            var retorno = personagem.EstaControlavel && !personagem.EstaNoChao && ((EstadoPersonagem)this.Adversario.ControladorEstados.EstadoAtual).DeAtaque;
            return new ExecucaoAcao {
                FoiExecutada = retorno,
                IdEstado = this.IdEstado
            };
        }
    }
}
