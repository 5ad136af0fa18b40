/*
 * Lucy's downward airborne attack. It executes only off the ground, either directly when
 * controllable or by cancelling the current state. A cancel requires an open cancel window, a
 * landed hit if the state is an attack, and either a free cancel or Gana of at least 100.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    using Zalvovo.TrafMinimal.Jogabilidade;

    public class AcaoTrafBaixoNoAr : AcaoPersonagem
    {
        public AcaoTrafBaixoNoAr(Personagem personagem)
            : base("TrafBaixoNoAr", "TrafBaixoNoAr", "BaixoTraf", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucao = new ExecucaoAcao {IdEstado = this.IdEstado};

            // When the character is grounded, the result is returned with FoiExecutada left false.
            if (!this.personagem.EstaNoChao)
            {
                if (this.personagem.EstaControlavel)
                {
                    execucao.FoiExecutada = true;
                }
                else if (this.PodeCancelarNesteFrame())
                {
                    // Attack states may be cancelled only after connecting, while other states
                    // skip this requirement.
                    if (!EstadoPersonagem.DeAtaque || this.PegouAlgumHit)
                    {
                        // For example, a non-free cancel with Gana 99 is refused, while Gana 100
                        // is accepted.
                        if (EstadoPersonagem.CancelamentoGratis || this.personagem.Gana >= 100)
                        {
                            execucao.FoiExecutada = true;
                            // This flag is set only when the cancel was not free.
                            execucao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
                        }
                    }
                }
            }

            return execucao;
        }
    }
}
