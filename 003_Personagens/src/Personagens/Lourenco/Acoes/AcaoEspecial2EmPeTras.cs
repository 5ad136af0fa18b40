/*
 * Special action that reports itself executed only while the character is in the air and
 * controllable.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoEspecial2EmPeTras : AcaoPersonagem
    {
        public AcaoEspecial2EmPeTras(Personagem personagem)
            : base("Especial2EmPeTras", "Especial2EmPeTras", "TrasTrafEspecial", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // FoiExecutada keeps its default value here, so the action is reported as not executed
            // unless the check below passes.
            var execucao = new ExecucaoAcao { IdEstado = IdEstado };
            // Requires EstaNoChao to be false, so on the ground this action never fires.
            if (!personagem.EstaNoChao && personagem.EstaControlavel)
            {
                execucao.FoiExecutada = true;
            }

            return execucao;
        }
    }
}
