/*
 * Jump take-off state that locks control and fixes facing on entry. At frame 3 it samples whether
 * up is held, and at frame 4 it switches to PulandoTrasAlto or PulandoTrasBaixo accordingly.
 * Physics runs on every frame in between.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
  public class EstadoPreparandoPuloTras : EstadoPersonagem
  {
    /// <summary>
    /// Written at frame 3 and read at frame 4, so the choice reflects input held at frame 3, not at
    /// the moment of switching.
    /// </summary>
    private bool puloAlto;

    public EstadoPreparandoPuloTras( Personagem personagem )
      : base( "PreparandoPuloTras", "PulaAntecipa", personagem ) {}

    /// <summary>
    /// Only TrafCimaEmPe is offered during the take-off.
    /// </summary>
    protected override ICollection<string> GerarIdsProximasAcoesPossiveis() => new List<string>{ "TrafCimaEmPe" };

    protected override void OnInicializar()
    {
      this.personagem.EstaControlavel = false;
      this.CorrigirLado(false);
    }

    public override void Update( int frameAtual)
    {
      this.personagem.AtualizarFisica();
      // A direction of Cima at frame 3 selects the high jump; any other direction, including none,
      // selects the low one.
      if ( frameAtual == 3 )
        this.puloAlto = this.GetDirecionalVerticalSegurado() == EstadoPersonagem.DirecionalSegurado.Cima;
      if ( frameAtual != 4 )
        return;
      this.personagem.ControladorEstados.TrocarEstado(this.puloAlto ? "PulandoTrasAlto" : "PulandoTrasBaixo");
    }
  }
}
