/*
 * An action whose per-frame check always reports it as executed, returning its IdEstado with no
 * condition on the character or the adversary.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
    public class AcaoDashFrenteVoo : AcaoPersonagem
    {
        public AcaoDashFrenteVoo(Personagem personagem) : base("DashFrenteVoo", "DashFrenteVoo", "FrenteFrente", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var estadoExecucao = new ExecucaoAcao
            {
                IdEstado = IdEstado,
                FoiExecutada = true
            };

            return estadoExecucao;
        }
    }
}
