/*
 * Get-up attack state that moves the character forward. At FrameImpulso it applies a horizontal
 * impulse with friction and plays a dash sound. Physics runs every frame, a landing sound plays at
 * FrameSomAterrissagem, and the state returns to Gingando when the animation finishes. All frame
 * numbers and forces are looked up from Constantes.CristianoB by key.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
  public class EstadoLevantarTrafFrente : EstadoPersonagem
  {
    public EstadoLevantarTrafFrente( Personagem personagem )
      : base( "LevantarTrafFrente", "LevantaAtacaFrente", personagem ) {}

    /// <summary>
    /// Each property reads its constant again on every access, so a changed value in
    /// Constantes.CristianoB takes effect on the next use.
    /// </summary>
    private float Atrito => Constantes.CristianoB.Float( "LevantarTrafFrente.Atrito");

    private float ImpulsoHorizontal => Constantes.CristianoB.Float( "LevantarTrafFrente.ImpulsoHorizontal");

    private int PrimeiroFrameCancel => Constantes.CristianoB.Int( "LevantarTrafFrente.PrimeiroFrameCancel");

    private int UltimoFrameCancel => Constantes.CristianoB.Int( "LevantarTrafFrente.UltimoFrameCancel");

    private int FrameImpulso => Constantes.CristianoB.Int( "LevantarTrafFrente.FrameImpulso");

    private int FrameSomAterrissagem => Constantes.CristianoB.Int( "LevantarTrafFrente.FrameSomAterrissagem");

    /// <summary>
    /// Marking this state as an attack means actions that cancel out of it require PegouAlgumHit,
    /// as in the grounded attack checks.
    /// </summary>
    public override bool DeAtaque => true;

    /// <summary>
    /// Both bounds are exclusive. With PrimeiroFrameCancel 5 and UltimoFrameCancel 10, only frames
    /// 6 to 9 allow a cancel.
    /// </summary>
    public override bool PodeCancelarNesteFrame( int frame ) => frame > this.PrimeiroFrameCancel && frame < this.UltimoFrameCancel;

    protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
    {
      return new List<string>
      {
        "Especial2EmPe", "Especial1EmPe", "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe","Agarrar", 
        "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe",
        "PrepararDashTras", "PrepararDashFrente", "PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto", 
        "DefenderAbaixado", "DefenderEmPe", 
        "Abaixar", "AndarFrente", "AndarTras"
      };
    }

    /// <summary>
    /// Control is withheld for the whole state, so other actions can start only through the cancel
    /// window.
    /// </summary>
    protected override void OnInicializar()
    {
      this.personagem.EstaControlavel = false;
      this.personagem.EstaNoChao = true;
    }

    public override void Update( int frameAtual )
    {
      if ( frameAtual == this.FrameImpulso)
      {
        // The impulse is applied only on FrameImpulso, so the forward push happens once. Friction
        // in the same call then slows the motion over later frames.
        this.personagem.AplicarFisica( this.ImpulsoHorizontal, 0.0f, this.Atrito, 0.0f, 0.0f, 0.0f, true );
        Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom( "Dash 1").Play();
      }
      // Physics runs every frame, including those before the impulse frame.
      this.personagem.AtualizarFisica();
      // Sound cue tied to a fixed animation frame, independent of where the character actually is.
      if ( frameAtual == this.FrameSomAterrissagem)
        Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom( "Aterrissagem" ).Play();
      if ( !this.AnimacaoChegouAoFim() )
        return;
      this.personagem.ControladorEstados.TrocarEstado("Gingando");
    }
  }
}
