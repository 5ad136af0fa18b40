/*
 * Landing state for the downward air attack. On entry it adds a landing spark and sound, marks the
 * character grounded, zeroes the physics and snaps Y to AlturaChao. Control returns at
 * FrameControlavel, and the state moves to Gingando when the animation finishes.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
  public class EstadoTrafBaixoNoArPousando : EstadoPersonagem
  {
    public EstadoTrafBaixoNoArPousando( Personagem personagem )
      : base( "TrafBaixoNoArPousando", "ArTrafBaixoChao", personagem ) {}

    /// <summary>
    /// Read from Constantes.CristianoB on each access. If this frame is never reached before the
    /// animation ends, control is not restored here.
    /// </summary>
    private int FrameControlavel => Constantes.CristianoB.Int( "TrafBaixoNoArPousando.FrameControlavel");

    /// <summary>
    /// The grounded move list becomes usable only after FrameControlavel restores control.
    /// </summary>
    protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
    {
      return  new List<string>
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
      this.personagem.EstaControlavel = false;
      this.telaLuta.InserirSpark( new Pouso( this.personagem ), PosicaoNaCamada.Frente);
      Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom( "Aterrissagem" ).Play();
      this.personagem.EstaNoChao = true;
      // All physics terms are passed as zero, so the air attack's momentum does not carry into the
      // landing.
      this.personagem.AplicarFisica( 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, true );
      // Snapping Y to the floor line keeps the character from resting slightly below it after a
      // fast fall.
      this.personagem.Posicao = new Microsoft.Xna.Framework.Vector2( this.personagem.Posicao.X, this.cenario.AlturaChao );
    }

    public override void Update( int frameAtual)
    {
      // Equality means control is restored on exactly one frame, which must lie inside the
      // animation.
      if ( frameAtual == this.FrameControlavel )
        this.personagem.EstaControlavel = true;
      if ( !this.AnimacaoChegouAoFim() )
        return;
      this.personagem.ControladorEstados.TrocarEstado("Gingando");
    }
  }
}
