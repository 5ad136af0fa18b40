using Zalvovo.Ecs;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    /// <summary>
    /// Representa a ação Especial1 em pé do Segundo Hit.
    /// </summary>
    public class AcaoEspecial1EmPeHit2 : AcaoPersonagem
    {
        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="AcaoEspecial1EmPeHit2"/>.
        /// </summary>
        /// <param name="personagem">A Personagem.</param>
        public AcaoEspecial1EmPeHit2(Personagem personagem)
            : base(
                "Especial1EmPeHit2",
                "Especial1EmPeHit2",
                "TrafPermitindoDirecionais",
                personagem)
        {
        }

        /// <summary>
        /// Obtém um enum se a ação está sendo requisitada neste frame.
        /// </summary>
        /// <returns>True se a ação está sendo requisitada neste frame, False caso contrário.</returns>
        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucaoAcao = new ExecucaoAcao { IdEstado = this.IdEstado };

            // This is reachable only as a cancel: the cancel window must be open and the current
            // state must have landed a hit. Controllability and Gana are not checked, and
            // OcorreuCancelamento stays false.
            if (this.PodeCancelarNesteFrame() && this.PegouAlgumHit)
            {
                execucaoAcao.FoiExecutada = true;
            }

            return execucaoAcao;
        }
    }
}
