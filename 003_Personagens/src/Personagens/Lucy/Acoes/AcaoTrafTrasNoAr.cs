/*
 * An airborne action that targets the "TrafTrasNoAr" state. The checks run as a chain of early
 * exits: it never fires on the ground, and it always fires when the character is controllable.
 * Otherwise it fires only as a cancel out of the current state.
 */
#region

using Zalvovo.TrafMinimal.Jogabilidade;

#endregion

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    public class AcaoTrafTrasNoAr : AcaoPersonagem
    {
        public AcaoTrafTrasNoAr(Personagem personagem) : base("TrafTrasNoAr", "TrafTrasNoAr", "TrasTraf", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucaoAcao = new ExecucaoAcao
            {
                IdEstado = this.IdEstado
            };
            if (this.personagem.EstaNoChao)
            {
                return execucaoAcao;
            }

            if (this.personagem.EstaControlavel)
            {
                execucaoAcao.FoiExecutada = true;
                return execucaoAcao;
            }

            // From here on the character is airborne but not controllable, so the action can fire
            // only by cancelling the current state on a frame that allows it.
            if (!this.PodeCancelarNesteFrame())
            {
                return execucaoAcao;
            }

            // An attacking state can be cancelled only after it has landed a hit.
            if (this.EstadoPersonagem.DeAtaque && !this.PegouAlgumHit)
            {
                return execucaoAcao;
            }

            // When the cancel is not free, the character needs at least 100 gana.
            if (!this.EstadoPersonagem.CancelamentoGratis && this.personagem.Gana < 100)
            {
                return execucaoAcao;
            }

            execucaoAcao.FoiExecutada = true;
            // The flag is true only for a paid cancel, and a free cancel leaves it false.
            execucaoAcao.OcorreuCancelamento = !this.EstadoPersonagem.CancelamentoGratis;

            return execucaoAcao;
        }
    }
}
