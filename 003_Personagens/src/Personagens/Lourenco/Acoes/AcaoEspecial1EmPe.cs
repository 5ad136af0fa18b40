/*
 * Decides whether the standing special 1 starts, and it only fires on the ground. When the
 * character is controllable, it costs at least 200 Gana. As a cancel out of another move, it needs
 * 200 if that move allows free cancels and 300 otherwise.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoEspecial1EmPe : AcaoPersonagem
    {
        public AcaoEspecial1EmPe(Personagem personagem)
            : base("Especial1EmPe", "Especial1EmPe", "BaixoBaixoTraf", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            ExecucaoAcao execucaoAcao = new ExecucaoAcao { IdEstado = this.IdEstado };

            if (personagem.EstaNoChao)
            {
                if (personagem.EstaControlavel && personagem.Gana >= 200)
                {
                    execucaoAcao.FoiExecutada = true;
                }
                else
                {
                    if (PodeCancelarNesteFrame())
                    {
                        // With 250 Gana, a paid cancel fails but a free one succeeds.
                        // OcorreuCancelamento is set only for a paid cancel.
                        if ((EstadoPersonagem.CancelamentoGratis && personagem.Gana >= 200) || personagem.Gana >= 300)
                        {
                            execucaoAcao.FoiExecutada = true;
                            execucaoAcao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
                        }
                    }
                }
            }

            return execucaoAcao;
        }
    }
}
