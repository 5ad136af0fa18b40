/*
 * Action check that always succeeds, returning an execution marked as done with this action's
 * state id and no other condition.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
  public class AcaoPararAndarTras : AcaoPersonagem
  {
    public AcaoPararAndarTras( Personagem personagem )
      : base( "PararAndarTras", "ParandoAndarTras", "SoltarTras", personagem ) {}

    public override ExecucaoAcao ExecucaoAcaoNesteFrame() => new ExecucaoAcao() { FoiExecutada = true, IdEstado = this.IdEstado};
  }
}
