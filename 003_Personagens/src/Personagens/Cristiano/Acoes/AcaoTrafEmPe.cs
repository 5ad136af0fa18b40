/*
 * Action check for a grounded move. On the ground it succeeds at once if the character is
 * controllable. Otherwise it succeeds only in a cancel frame of a state that is not an attack or
 * has landed a hit, and whose cancel is free or paid by Gana of at least 100.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
  public class AcaoTrafEmPe : AcaoPersonagem
  {
    public AcaoTrafEmPe(Personagem personagem )
      : base( "TrafEmPe", "TrafEmPe", "TrafSemDirecionais", personagem ) {}

    public override ExecucaoAcao ExecucaoAcaoNesteFrame()
    {
      ExecucaoAcao execucaoAcao = new ExecucaoAcao() { IdEstado = IdEstado };
      if ( this.personagem.EstaNoChao )
      {
        if ( this.personagem.EstaControlavel )
          execucaoAcao.FoiExecutada = true;
        else if ( this.PodeCancelarNesteFrame() && ( !EstadoPersonagem.DeAtaque || this.PegouAlgumHit ) && ( EstadoPersonagem.CancelamentoGratis || this.personagem.Gana >= 100.0 ) )
        {
          execucaoAcao.FoiExecutada = true;
          // The cancel is flagged only when it was not free, so it relied on Gana. For example,
          // Gana 100 in a non-free state gives true, while any free cancel gives false.
          execucaoAcao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
        }
      }
      return execucaoAcao;
    }
  }
}
