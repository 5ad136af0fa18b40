/*
 * Starts the "DefenderNoArInicio" state from the "SegurarTras" command. It fires only while the
 * character is controllable and airborne and the opponent's current state is an attack state.
 * Horizontal input is flipped while the opponent is on the left.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    public class AcaoDefenderNoAr : AcaoPersonagem
    {
        public AcaoDefenderNoAr(Personagem personagem)
            : base("DefenderNoAr", "DefenderNoArInicio", "SegurarTras", personagem)
        {
            
        }

        public override bool InverterDirecionalHorizontal
        {
            get { return this.AdversarioEstaNaEsquerda(); }
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // This cast throws InvalidCastException if the opponent's current state is not an
            // EstadoPersonagem.
            var estadoAdversario = (EstadoPersonagem)this.Adversario.ControladorEstados.EstadoAtual;
            var ok = this.personagem.EstaControlavel && !this.personagem.EstaNoChao && estadoAdversario.DeAtaque;
            return new ExecucaoAcao { FoiExecutada = ok , IdEstado = IdEstado };
        }
    }
}
