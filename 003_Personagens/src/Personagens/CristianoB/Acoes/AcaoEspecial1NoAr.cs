/*
 * Decides each frame whether CristianoB's airborne special may start, gating it on the Gana meter.
 * It applies only in the air, with different thresholds depending on whether the character is free
 * to act or is cancelling the current state.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
    public class AcaoEspecial1NoAr : AcaoPersonagem
    {
        public AcaoEspecial1NoAr(Personagem personagem) : base("Especial1NoAr", "Especial1EmPe", "BaixoBaixoTraf", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucaoAcao = new ExecucaoAcao
                               {
                                   IdEstado = IdEstado
                               };

            if (!personagem.EstaNoChao)
            {
                if (personagem.EstaControlavel && personagem.Gana >= 200)
                {
                    execucaoAcao.FoiExecutada = true;
                }
                else if (PodeCancelarNesteFrame())
                {
                    // Because && binds tighter than ||, this reads (free cancel and Gana ≥ 200) or
                    // Gana ≥ 300. For example, Gana 250 without a free cancel fails, while Gana
                    // 300 passes and is flagged as a cancel.
                    if (EstadoPersonagem.CancelamentoGratis && personagem.Gana >= 200
                        || personagem.Gana >= 300)
                    {
                        execucaoAcao.FoiExecutada = true;
                        execucaoAcao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
                    }
                }
            }

            return execucaoAcao;
        }
    }
}
