/*
 * Grounded action check that succeeds on the ground when the character is controllable, or when a
 * non-attack state is in a cancel frame with a free cancel.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
  public class AcaoTrafBaixoTrasEmPe : AcaoPersonagem
  {
    public AcaoTrafBaixoTrasEmPe(Personagem personagem )
      : base( "TrafBaixoTrasEmPe", "TrafBaixoTrasEmPe", "BaixoTrasTraf", personagem ) {}

    public override ExecucaoAcao ExecucaoAcaoNesteFrame()
    {
      ExecucaoAcao execucaoAcao = new ExecucaoAcao() { IdEstado = this.IdEstado};
      // && binds tighter than ||, so the cancel path needs a non-attack state, a cancel frame and
      // CancelamentoGratis together. Gana is not checked.
      if ( this.personagem.EstaNoChao && (this.personagem.EstaControlavel || !EstadoPersonagem.DeAtaque && this.PodeCancelarNesteFrame() && EstadoPersonagem.CancelamentoGratis) )
        execucaoAcao.FoiExecutada = true;
      return execucaoAcao;
    }
  }
}
