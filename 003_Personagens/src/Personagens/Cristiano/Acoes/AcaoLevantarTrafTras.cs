/*
 * Lets the back-traf get-up fire only when the character is grounded and controllable. There is no
 * cancel branch, so OcorreuCancelamento stays at its default.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
    public class AcaoLevantarTrafTras : AcaoPersonagem
    {
        /// <summary>
        /// Shares the TrasTraf input with AcaoTrafTrasEmPe. EstadoDanoCaindo lists this action as a
        /// next action.
        /// </summary>
        public AcaoLevantarTrafTras(Personagem personagem) : base("LevantarTrafTras", "LevantarTrafTras", "TrasTraf", personagem) { }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucao = new ExecucaoAcao { IdEstado = IdEstado };
            
            if (personagem.EstaNoChao && personagem.EstaControlavel)
                execucao.FoiExecutada = true;
            
            return execucao;
        }
    }
}
