/*
 * Airborne special action gated by the Gana meter. A controllable character needs 200. A cancel
 * out of the current state needs 200 when that state's cancel is free, or 300 otherwise.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoEspecial1NoAr : AcaoPersonagem
    {
        public AcaoEspecial1NoAr(Personagem personagem)
            : base("Especial1NoAr", "Especial1NoAr", "BaixoBaixoTraf", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var e = new ExecucaoAcao { IdEstado = IdEstado };

            if (!personagem.EstaNoChao)
            {
                if (personagem.EstaControlavel && personagem.Gana >= 200)
                {
                    e.FoiExecutada = true;
                }
                else if (PodeCancelarNesteFrame())
                {
                    // && binds before ||. For example, Gana 250 passes only with a free cancel,
                    // while Gana 300 passes either way, and OcorreuCancelamento marks the paid
                    // case.
                    if (EstadoPersonagem.CancelamentoGratis && personagem.Gana >= 200 || personagem.Gana >= 300)
                    {
                        e.FoiExecutada = true;
                        e.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
                    }
                }
            }

            return e;
        }
    }
}
