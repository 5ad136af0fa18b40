/*
 * Ends Lucy's air guard when the back input is released. The action fires only while she is
 * controllable and off the ground, and it leads to DefenderNoArFim.
 */
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.Lucy.Estados;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    public class AcaoDefenderNoArInterromper : AcaoPersonagem
    {
        public AcaoDefenderNoArInterromper(Personagem personagem)
            : base("DefenderNoArInterromper", "DefenderNoArFim", "SoltarTras", personagem)
        {
        }

        /// <summary>
        /// The horizontal input is mirrored when the adversary is on the left, so "back" follows
        /// the side the adversary is on.
        /// </summary>
        public override bool InverterDirecionalHorizontal { get { return AdversarioEstaNaEsquerda(); } }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var foiExecutada = personagem.EstaControlavel && !personagem.EstaNoChao;

            return new ExecucaoAcao
            {
                FoiExecutada = foiExecutada,
                IdEstado = IdEstado,
            };
        }
    }
}
