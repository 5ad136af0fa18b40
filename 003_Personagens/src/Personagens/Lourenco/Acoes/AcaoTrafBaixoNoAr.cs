/*
 * Airborne attack action. It executes outright when the character is controllable, or as a cancel
 * when the current state allows one on this frame.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoTrafBaixoNoAr : AcaoPersonagem
    {
        public AcaoTrafBaixoNoAr(Personagem personagem)
            : base("TrafBaixoNoAr", "TrafBaixoNoAr", "BaixoTraf", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var e = new ExecucaoAcao { IdEstado = IdEstado };
            
            if (!personagem.EstaNoChao)
            {
                if (personagem.EstaControlavel)
                {
                    e.FoiExecutada = true;
                }
                else if (PodeCancelarNesteFrame())
                {
                    // From an attack state, a cancel also requires PegouAlgumHit. After that, a
                    // free cancel passes at any Gana, while a paid one needs at least 100 and is
                    // flagged OcorreuCancelamento. For example, Gana 90 without a free cancel
                    // fails.
                    if (!EstadoPersonagem.DeAtaque || PegouAlgumHit)
                    {
                        if (EstadoPersonagem.CancelamentoGratis || personagem.Gana >= 100)
                        {
                            e.FoiExecutada = true;
                            e.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
                        }
                    }
                }
            }

            return e;
        }
    }
}
