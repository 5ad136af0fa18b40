/*
 * Decides on each frame whether the standing special 1 may start. It needs ground contact and at
 * least 200 Gana, or 300 Gana when it cancels a state that is not free to cancel.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
    public class AcaoEspecial1EmPe : AcaoPersonagem
    {
        public AcaoEspecial1EmPe(Personagem personagem) : base("Especial1EmPe", "Especial1EmPe", "BaixoBaixoTraf", personagem) { }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucao = new ExecucaoAcao { IdEstado = IdEstado };
            if (personagem.EstaNoChao)
            {
                // If the character is controllable but has less than 200 Gana, it drops to the
                // cancel branch. That branch can't succeed either, because it also needs at least
                // 200 Gana.
                if (personagem.EstaControlavel && personagem.Gana >= 200)
                {
                    execucao.FoiExecutada = true;
                }
                else if (PodeCancelarNesteFrame())
                {
                    // Example: with Gana 250, a free-cancel state executes without a flagged
                    // cancel. Any other state fails at 250, while Gana 300 executes there with
                    // OcorreuCancelamento true.
                    if ((EstadoPersonagem.CancelamentoGratis && personagem.Gana >= 200) || personagem.Gana >= 300)
                    {
                        execucao.FoiExecutada = true;
                        execucao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
                    }
                }
            }
            return execucao;
        }
    }
}
