/*
 * Action check for an airborne move, with the same rules as the grounded version but requiring
 * EstaNoChao to be false. A controllable character succeeds at once; otherwise it needs a cancel
 * frame, a non-attack state or a landed hit, and a free cancel or Gana of at least 100.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
  public class AcaoTrafFrenteNoAr : AcaoPersonagem
  {
    public AcaoTrafFrenteNoAr(Personagem personagem )
      : base( "TrafFrenteNoAr", "TrafFrenteNoAr", "FrenteTraf", personagem ) {}

    public override ExecucaoAcao ExecucaoAcaoNesteFrame()
    {
      ExecucaoAcao execucaoAcao = new ExecucaoAcao() { IdEstado = this.IdEstado};
      if ( !this.personagem.EstaNoChao )
      {
        if ( this.personagem.EstaControlavel )
          execucaoAcao.FoiExecutada = true;
        else if ( this.PodeCancelarNesteFrame() && ( !EstadoPersonagem.DeAtaque || this.PegouAlgumHit ) && ( EstadoPersonagem.CancelamentoGratis || this.personagem.Gana >= 100.0 ) )
        {
          execucaoAcao.FoiExecutada = true;
          // True only when the cancel was paid for rather than free. For example, Gana 120 in a
          // state without CancelamentoGratis yields a paid cancel.
          execucaoAcao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
        }
      }
      return execucaoAcao;
    }
  }
}
