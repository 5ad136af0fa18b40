/*
 * Decides whether the forward standing traf fires this frame. It only happens on the ground:
 * freely when the character is controllable, otherwise by cancelling the current state.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    using Zalvovo.TrafMinimal.Jogabilidade;

    public class AcaoTrafFrenteEmPe : AcaoPersonagem
    {
        public AcaoTrafFrenteEmPe(Personagem personagem) : base(
            "TrafFrenteEmPe",
            "TrafFrenteEmPe",
            "FrenteTraf",
            personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucao = new ExecucaoAcao { IdEstado = this.IdEstado };

            if (this.personagem.EstaNoChao)
            {
                if (this.personagem.EstaControlavel)
                {
                    execucao.FoiExecutada = true;
                }
                else if (this.PodeCancelarNesteFrame() 
                         && (!this.EstadoPersonagem.DeAtaque || this.PegouAlgumHit)
                         && (this.EstadoPersonagem.CancelamentoGratis || this.personagem.Gana >= 100))
                {
                    execucao.FoiExecutada = true;
                    execucao.OcorreuCancelamento = !this.EstadoPersonagem.CancelamentoGratis;
                }
            }

            return execucao;
        }
    }
}
