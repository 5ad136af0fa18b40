/*
 * Action that never executes as a move, since every call returns FoiExecutada false. Its only
 * effect comes while the current state's id is Dano02: that state receives a TentandoRecuperar
 * call.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.LucyB.Estados;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
  public class AcaoRecuperar : AcaoPersonagem
  {
    /// <summary>
    /// The state id is null, which fits an action that never switches states.
    /// </summary>
    public AcaoRecuperar(Personagem personagem )
      : base( "Recuperar", null, "TrafRecuperar", personagem ) {}

    public override ExecucaoAcao ExecucaoAcaoNesteFrame()
    {
      ExecucaoAcao execucaoAcao = new ExecucaoAcao() { FoiExecutada = false};
      if ( this.EstadoPersonagem.Id == "Dano02" )
        ((Lucy.Estados.EstadoDano02)  this.EstadoPersonagem).TentandoRecuperar();
      return execucaoAcao;
    }
  }
}
