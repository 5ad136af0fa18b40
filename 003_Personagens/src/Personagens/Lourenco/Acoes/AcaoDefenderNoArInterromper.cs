/*
 * Action that ends an airborne defense. It executes only while the character is both controllable
 * and off the ground, and its horizontal input inversion follows whether the opponent is on the
 * left.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoDefenderNoArInterromper : AcaoPersonagem
    {
        public AcaoDefenderNoArInterromper(Personagem personagem)
            : base("DefenderNoArInterromper", "DefenderNoArFim", "SoltarTras", personagem)
        {
        }

        public override bool InverterDirecionalHorizontal { get { return AdversarioEstaNaEsquerda(); } }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var executada = personagem.EstaControlavel && !personagem.EstaNoChao;
            return new ExecucaoAcao { FoiExecutada = executada, IdEstado = IdEstado };
        }
    }
}
