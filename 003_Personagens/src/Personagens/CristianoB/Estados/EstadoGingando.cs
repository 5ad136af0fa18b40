/*
 * Idle stance state that marks the character controllable and grounded on entry, then only
 * corrects facing each frame. Its action list is the full grounded move set, so state changes come
 * from actions, not from Update.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
  public class EstadoGingando : EstadoPersonagem
  {
    public EstadoGingando(Personagem personagem )
      : base( "Gingando", "GingadoBside", personagem ) {}

    /// <summary>
    /// These ids are the actions checked while idle. A move missing from this list cannot start
    /// from Gingando.
    /// </summary>
    protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
    {
      return new List<string>
      {
        "Especial2EmPe", "Especial1EmPe", "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar", 
        "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe",
        "PrepararDashTras", "PrepararDashFrente", "PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto", 
        "DefenderAbaixado", "DefenderEmPe", 
        "Abaixar", "AndarFrente", "AndarTras"
      };
    }

    protected override void OnInicializar()
    {
      this.personagem.EstaControlavel = true;
      this.personagem.EstaNoChao = true;
    }

    /// <summary>
    /// The result of CorrigirLado is ignored, so unlike the crouch state no turn state is entered
    /// from here.
    /// </summary>
    public override void Update( int frameAtual ) => this.CorrigirLado(true);
  }
}
