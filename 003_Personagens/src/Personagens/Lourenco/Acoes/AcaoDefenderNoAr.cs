/*
 * Decides whether the air-defense action starts. It needs the character to be controllable and
 * airborne, and the opponent's current state to be an attack state. The horizontal input is
 * mirrored when the opponent is on the left, so "SegurarTras" always means away from the opponent.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoDefenderNoAr : AcaoPersonagem
    {
        public AcaoDefenderNoAr(Personagem personagem)
            : base("DefenderNoAr", "DefenderNoArInicio", "SegurarTras", personagem)
        {
        }

        public override bool InverterDirecionalHorizontal
        {
            get
            {
                return this.AdversarioEstaNaEsquerda();
            }
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucaoAcao = this.personagem.EstaControlavel && !this.personagem.EstaNoChao && ((EstadoPersonagem)this.Adversario.ControladorEstados.EstadoAtual).DeAtaque;
            return new ExecucaoAcao { FoiExecutada = execucaoAcao, IdEstado = this.IdEstado };
        }
    }
}
