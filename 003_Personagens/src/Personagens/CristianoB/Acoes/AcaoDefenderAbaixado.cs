/*
 * Crouching block action that fires only when the character is controllable, grounded, and the
 * opponent's current state reports DeAtaque.
 */
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes {
    public class AcaoDefenderAbaixado : AcaoPersonagem {

        public AcaoDefenderAbaixado(Personagem personagem)
            : base("DefenderAbaixado", "DefenderAbaixadoInicio", "SegurarBaixoTras", personagem) {
            // nenhum
        }

        /// <summary>
        /// Returns true when the opponent is on the left, flipping how the horizontal part of
        /// "SegurarBaixoTras" is read.
        /// </summary>
        public override bool InverterDirecionalHorizontal {
            get { return this.AdversarioEstaNaEsquerda(); }
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame() {
            // The cast requires the opponent's EstadoAtual to be an EstadoPersonagem; any other
            // type would throw InvalidCastException.
            bool executouAcao = this.personagem.EstaControlavel && this.personagem.EstaNoChao && ((EstadoPersonagem) this.Adversario.ControladorEstados.EstadoAtual).DeAtaque;
            return new ExecucaoAcao {
                FoiExecutada = executouAcao,
                IdEstado = this.IdEstado
            };
        }
    }
}
