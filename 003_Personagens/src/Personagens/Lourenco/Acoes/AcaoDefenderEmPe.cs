/*
 * Lourenco's standing block, triggered by holding back. It executes only while the character is
 * controllable and on the ground, and only while the opponent's current state is flagged DeAtaque,
 * so holding back without an incoming attack does not enter the block state.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    using Zalvovo.TrafMinimal.Jogabilidade;

    public class AcaoDefenderEmPe : AcaoPersonagem
    {
        public AcaoDefenderEmPe(Personagem personagem)
            : base("DefenderEmPe", "DefenderEmPeInicio", "SegurarTras", personagem)
        {
        }

        public override bool InverterDirecionalHorizontal
        {
            // Back is judged relative to the opponent, so the horizontal input is flipped whenever
            // the opponent is on the left.
            get { return this.AdversarioEstaNaEsquerda(); }
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var foiExecutada = this.personagem.EstaControlavel && this.personagem.EstaNoChao &&
                               ((EstadoPersonagem) this.Adversario.ControladorEstados.EstadoAtual).DeAtaque;

            return new ExecucaoAcao {FoiExecutada = foiExecutada, IdEstado = this.IdEstado};
        }
    }
}
