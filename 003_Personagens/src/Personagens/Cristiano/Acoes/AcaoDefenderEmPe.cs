/*
 * Standing guard action: it fires when the character is controllable and grounded and the
 * opponent's current state is an attack state.
 */
namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes {
    using Acoes;
    using Jogabilidade;

    public class AcaoDefenderEmPe : AcaoPersonagem {
        public AcaoDefenderEmPe(Personagem personagem) : base("DefenderEmPe", "DefenderEmPeInicio", "SegurarTras", personagem) { }

        public override bool InverterDirecionalHorizontal { get { return AdversarioEstaNaEsquerda(); } }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame() {
            // The cast requires the opponent's current state to be an EstadoPersonagem.
            var foiExecutada = personagem.EstaControlavel && personagem.EstaNoChao && ((EstadoPersonagem)Adversario.ControladorEstados.EstadoAtual).DeAtaque;
            return new ExecucaoAcao { FoiExecutada = foiExecutada, IdEstado = IdEstado };
        }
    }
}
