/*
 * Action that reports execution only when the character is on the ground and controllable.
 * Otherwise FoiExecutada stays false, but the result still carries IdEstado.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    public class AcaoLevantarTrafFrente : AcaoPersonagem
    {
        public AcaoLevantarTrafFrente(Personagem personagem)
            : base("LevantarTrafFrente", "LevantarTrafFrente", "FrenteTraf", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            ExecucaoAcao execucaoAcao = new ExecucaoAcao()
            {
                IdEstado = IdEstado
            };
            // Both conditions must hold. For example, an airborne or uncontrollable character gets
            // FoiExecutada false.
            if (personagem.EstaNoChao && personagem.EstaControlavel)
                execucaoAcao.FoiExecutada = true;
            return execucaoAcao;
        }
    }
}
