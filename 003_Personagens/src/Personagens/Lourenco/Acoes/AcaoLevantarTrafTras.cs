/*
 * Lourenco action for "LevantarTrafTras". It reports success only when the character is both on
 * the ground and controllable.
 */
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoLevantarTrafTras : AcaoPersonagem
    {
        public AcaoLevantarTrafTras(Personagem personagem) : base("LevantarTrafTras", "LevantarTrafTras", "TrasTraf", personagem) { }

        /// <summary>
        /// FoiExecutada keeps its default (false for a bool) when either condition fails, so no
        /// else branch is needed.
        /// </summary>
        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // Monta a ação que vai retornar
            ExecucaoAcao execucaoAcao = new ExecucaoAcao() { IdEstado = IdEstado };


            // Só pode fazer a ação no chão
            if (personagem.EstaNoChao && personagem.EstaControlavel)
                execucaoAcao.FoiExecutada = true;


            return execucaoAcao;
        }
    }
}
