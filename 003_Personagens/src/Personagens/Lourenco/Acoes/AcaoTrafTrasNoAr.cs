/*
 * Lourenco's airborne back attack. It executes only in the air, either freely when controllable or
 * as a cancel out of the current state. A cancel needs an open cancel window and, for attack
 * states, a landed hit. It also needs the state's free-cancel flag or Gana of at least 100.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    using Zalvovo.TrafMinimal.Jogabilidade;

    public class AcaoTrafTrasNoAr : AcaoPersonagem
    {
        public AcaoTrafTrasNoAr(Personagem personagem)
            : base("TrafTrasNoAr", "TrafTrasNoAr", "TrasTraf", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucao = new ExecucaoAcao {IdEstado = this.IdEstado};

            // On the ground the result stays not executed.
            if (!this.personagem.EstaNoChao)
            {
                if (this.personagem.EstaControlavel)
                {
                    execucao.FoiExecutada = true;
                }
                else if (this.PodeCancelarNesteFrame())
                {
                    // Non-attack states pass this check directly, while attack states must have
                    // connected with a hit first.
                    if (!EstadoPersonagem.DeAtaque || this.PegouAlgumHit)
                    {
                        // For example, a paid cancel with Gana 80 fails this test and nothing
                        // executes, while Gana 100 passes.
                        if (EstadoPersonagem.CancelamentoGratis || this.personagem.Gana >= 100)
                        {
                            execucao.FoiExecutada = true;
                            // This is true only for cancels paid with Gana, and false for free
                            // ones.
                            execucao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
                        }
                    }
                }
            }

            return execucao;
        }
    }
}
