/*
 * Decides each frame whether Lucy's "DefenderEmPe" action fires. The character must be
 * controllable and on the ground, and the opponent's current state must be an attack. The state id
 * is returned either way.
 */
#region

using Zalvovo.TrafMinimal.Jogabilidade;

#endregion

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    public class AcaoDefenderEmPe : AcaoPersonagem
    {
        /// <summary>
        /// Horizontal input is inverted whenever the opponent is on the left.
        /// </summary>
        public override bool InverterDirecionalHorizontal => this.AdversarioEstaNaEsquerda();

        public AcaoDefenderEmPe(Personagem personagem) : base("DefenderEmPe", "DefenderEmPeInicio", "SegurarTras", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // The opponent's current state is cast to EstadoPersonagem, so any other state type
            // there would throw an InvalidCastException.
            var foiExecutada = 
                this.personagem.EstaControlavel && this.personagem.EstaNoChao && ((EstadoPersonagem)this.Adversario.ControladorEstados.EstadoAtual).DeAtaque;
            return new ExecucaoAcao { FoiExecutada = foiExecutada, IdEstado = this.IdEstado };
        }
    }
}
