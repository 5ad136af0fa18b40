/*
 * Wall-jump state that faces the character left and marks it airborne. It waits until
 * FrameImpulso, then switches animation, gives control, applies horizontal and vertical impulses
 * with gravity, and adds a spark and sound. From then on it runs physics and ends in Pousando with
 * a landing spark and sound once Y reaches AlturaChao. Forces and the impulse frame come from
 * Constantes.CristianoB.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
  public class EstadoPuloParedeDaDireita : EstadoPersonagem
  {
    public EstadoPuloParedeDaDireita( Personagem personagem )
      : base( "PuloParedeDaDireita", "PulaCanto", personagem ) {}

    /// <summary>
    /// Gravity is supplied with the impulse, so the arc after the jump depends on this constant.
    /// </summary>
    private float Gravidade => Constantes.CristianoB.Float( "PuloParedeDaDireita.Gravidade");

    private float ImpulsoHorizontal => Constantes.CristianoB.Float( "PuloParedeDaDireita.ImpulsoHorizontal");

    private float ImpulsoVertical => Constantes.CristianoB.Float( "PuloParedeDaDireita.ImpulsoVertical");

    private int FrameImpulso => Constantes.CristianoB.Int( "PuloParedeDaDireita.FrameImpulso");

    /// <summary>
    /// One voice line is attached to this state.
    /// </summary>
    protected override IList<FalaEstado> GerarFalasEstado() => new List<FalaEstado>{ new FalaEstado( "UH6", 2 ) };

    /// <summary>
    /// Only air actions are offered, and they can start only after control is given at
    /// FrameImpulso.
    /// </summary>
    protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
    {
      return new List<string>
      {
        "Especial1NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr", "IniciarVoo", "TrafNoAr"
      };
    }

    protected override void OnInicializar()
    {
      this.personagem.EstaControlavel = false;
      // Facing is forced to the left regardless of the previous facing, which matches a jump away
      // from a wall on the right.
      this.personagem.ViradoParaDireita = false;
      this.personagem.EstaNoChao = false;
    }

    public override void Update( int frameAtual )
    {
      // Before the impulse frame the character is frozen: no physics runs and the ground check
      // below is skipped.
      if ( frameAtual < this.FrameImpulso)
        return;
      if ( frameAtual == this.FrameImpulso)
      {
        this.personagem.Sprite.ControladorAnimacoes.TrocarAnimacao( "PulaForte", false, 0);
        this.personagem.EstaControlavel = true;
        // Control is granted on the same frame as the impulse, so air actions are possible from
        // the first frame of flight.
        this.personagem.AplicarFisica( this.ImpulsoHorizontal, this.ImpulsoVertical, 0.0f, 0.0f, 0.0f, this.Gravidade, true );
        this.telaLuta.InserirSpark( new PuloParede( this.personagem.Posicao, false ), PosicaoNaCamada.Frente);
        Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom( "Pulo Forte" ).Play();
      }
      this.personagem.AtualizarFisica();
      // Y grows downward, so Y at or past AlturaChao means the character has landed. For example,
      // with AlturaChao 400, Y 401 lands and Y 399 stays airborne.
      if ( this.personagem.Posicao.Y < this.cenario.AlturaChao )
        return;
      this.personagem.ControladorEstados.TrocarEstado("Pousando");
      this.telaLuta.InserirSpark( new Pouso( this.personagem ), PosicaoNaCamada.Frente);
      Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom( "Aterrissagem" ).Play();
    }
  }
}
