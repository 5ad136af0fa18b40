/*
 * Action that ends a crouching guard. It fires whenever the character is controllable and on the
 * ground, and it reports an inverted horizontal direction while the opponent is on the left.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    public class AcaoDefenderAbaixadaInterromper : AcaoPersonagem
    {
        public AcaoDefenderAbaixadaInterromper(Personagem personagem)
            : base("DefenderAbaixadaInterromper", "DefenderAbaixadaFim", "SoltarTras", personagem)
        {
        }

        /// <summary>
        /// Evaluated on each read, so it follows the opponent's side as it changes.
        /// </summary>
        public override bool InverterDirecionalHorizontal => AdversarioEstaNaEsquerda();

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            return new ExecucaoAcao()
            {
                FoiExecutada = personagem.EstaControlavel && personagem.EstaNoChao,
                IdEstado = IdEstado
            };
        }
    }
}
