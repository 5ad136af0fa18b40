/*
 * Follow-up action check that succeeds only when the current state reports AcertouCorpo and is in
 * a cancel frame. Ground, controllability and Gana are not tested, and OcorreuCancelamento is
 * never set.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
  public class AcaoTrafFrenteNoArComplemento : AcaoPersonagem
  {
    public AcaoTrafFrenteNoArComplemento(Personagem personagem )
      : base( "TrafFrenteNoArComplemento", "TrafFrenteNoArComplemento", "FrenteTraf", personagem ) {}

    public override ExecucaoAcao ExecucaoAcaoNesteFrame()
    {
      ExecucaoAcao execucaoAcao = new ExecucaoAcao() { IdEstado = this.IdEstado};
      if ( EstadoPersonagem.AcertouCorpo && this.PodeCancelarNesteFrame() )
        execucaoAcao.FoiExecutada = true;
      return execucaoAcao;
    }
  }
}
