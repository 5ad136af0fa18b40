/*
 * Intro state that locks control, plays one voice line at a fixed frame and switches to Gingando
 * once its animation finishes.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
  public class EstadoApresentacao2 : EstadoPersonagem
  {
    private readonly FalaEstado fala = new FalaEstado( "ISSO VAI DOER MAIS EM MIM", 4 );

    public EstadoApresentacao2(Personagem personagem )
      : base( "Apresentacao2", "ApresentacaoPlayer02", personagem ) {}

    protected override void OnInicializar() => this.personagem.EstaControlavel = false;

    public override void Update( int frameAtual)
    {
      // Equality on frame 80 makes the line play once. If the animation ends before frame 80, the
      // state switches first and the line never plays.
      if ( frameAtual == 80 )
        this.personagem.ControladorFalas.ReproduzirFala( this.fala );
      if ( this.AnimacaoChegouAoFim() )
        this.personagem.ControladorEstados.TrocarEstado("Gingando");
    }
  }
}
