/*
 * Action that fires only while the character is controllable and on the ground. It is registered
 * with the ids DefenderAbaixadoFim and SoltarTras.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
    public class AcaoDefenderAbaixadoInterromper : AcaoPersonagem
    {
        public AcaoDefenderAbaixadoInterromper(Personagem personagem) : base("DefenderAbaixadoInterromper", "DefenderAbaixadoFim", "SoltarTras", personagem)
        {
        }


        public override bool InverterDirecionalHorizontal
        {
            get
            {
                // Horizontal direction is read inverted while the opponent is on the left, so the
                // same relative input matches either facing.
                return AdversarioEstaNaEsquerda();
            }
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            bool foiExecutada = personagem.EstaControlavel && personagem.EstaNoChao;

            return new ExecucaoAcao
            {
                FoiExecutada = foiExecutada,
                IdEstado = IdEstado
            };
        }
    }
}
