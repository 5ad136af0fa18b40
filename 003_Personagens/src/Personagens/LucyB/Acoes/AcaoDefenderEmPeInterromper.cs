using Zalvovo.Ecs;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    /// <summary>
    /// Representa a ação "Defender pé interromper".
    /// </summary>
    public class AcaoDefenderEmPeInterromper : AcaoPersonagem
    {
        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="AcaoDefenderEmPeInterromper"/>.
        /// </summary>
        /// <param name="personagem">A Personagem.</param>
        public AcaoDefenderEmPeInterromper(Personagem personagem)
            : base(
                "DefenderEmPeInterromper",
                "DefenderEmPeFim",
                "SoltarTras",
                personagem)
        {
        }

        /// <summary>
        /// Obtém se o direcional horizontal está invertido.
        /// </summary>
        public override bool InverterDirecionalHorizontal => this.AdversarioEstaNaEsquerda();

        /// <summary>
        /// Obtém um enum se a ação está sendo requisitada neste frame.
        /// </summary>
        /// <returns>True se a ação está sendo requisitada neste frame, False caso contrário.</returns>
        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // Requested only while controllable and on the ground. There is no cancel branch and
            // no Gana check, so releasing back during a non-controllable state never fires this
            // action.
            bool foiExecutada = this.personagem.EstaControlavel && this.personagem.EstaNoChao;
            return new ExecucaoAcao { FoiExecutada = foiExecutada, IdEstado = this.IdEstado };
        }
    }
}
