using Zalvovo.Ecs;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
    /// <summary>
    /// Representa a ação Levantar Traf Frente.
    /// </summary>
    public class AcaoLevantarTrafFrente : AcaoPersonagem
    {
        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="AcaoLevantarTrafFrente"/>.
        /// </summary>
        /// <param name="personagem">A Personagem.</param>
        public AcaoLevantarTrafFrente(Personagem personagem)
            : base(
                "LevantarTrafFrente",
                "LevantarTrafFrente",
                "FrenteTraf",
                personagem)
        {
        }

        /// <summary>
        /// Obtém um enum se a ação está sendo requisitada neste frame.
        /// </summary>
        /// <returns>True se a ação está sendo requisitada neste frame, False caso contrário.</returns>
        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            ExecucaoAcao execucaoAcao = new ExecucaoAcao { IdEstado = this.IdEstado };

            // FoiExecutada stays false unless both checks pass. Unlike the Traf attack actions
            // there is no cancel path, so an uncontrollable character never enters this state
            // through it, whatever its Gana.
            if (this.personagem.EstaNoChao && this.personagem.EstaControlavel)
            {
                execucaoAcao.FoiExecutada = true;
            }

            return execucaoAcao;
        }
    }
}
