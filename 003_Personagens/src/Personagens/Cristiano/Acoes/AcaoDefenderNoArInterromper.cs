/*
 * Ends an air block when back is released ("SoltarTras") and moves to the "DefenderNoArFim" state.
 */
using Zalvovo.Ecs;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
    public class AcaoDefenderNoArInterromper : AcaoPersonagem
    {
        public AcaoDefenderNoArInterromper(Personagem personagem)
            : base("DefenderNoArInterromper", "DefenderNoArFim", "SoltarTras", personagem)
        {
        }

        public override bool InverterDirecionalHorizontal
        {
            get
            {
                return AdversarioEstaNaEsquerda();
            }
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // Fires only while the character is airborne and controllable. On the ground,
            // releasing back does nothing through this action.
            bool foiExecutada = personagem.EstaControlavel && !personagem.EstaNoChao;
            return new ExecucaoAcao() { FoiExecutada = foiExecutada, IdEstado = IdEstado };
        }
    }
}
