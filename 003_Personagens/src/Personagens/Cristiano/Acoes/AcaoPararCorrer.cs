/*
 * Action check that always succeeds: every call returns an execution marked as done with this
 * action's state id, and nothing about ground, control or cancel frames is tested.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
  public class AcaoPararCorrer : AcaoPersonagem
  {
    public AcaoPararCorrer(Personagem personagem )
      : base( "PararCorrer", "ParandoCorrer", "SoltarFrenteCorrida", personagem ) {}

    public override ExecucaoAcao ExecucaoAcaoNesteFrame() => new ExecucaoAcao() { FoiExecutada = true, IdEstado = this.IdEstado};
  }
}
