/*
 * Intro state that locks control, picks a voice line by the opponent's character type at
 * FrameFala, and switches to Gingando when the animation finishes.
 */
using Zalvovo.TrafMinimal.Personagens;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
  public class EstadoApresentacao2 : EstadoPersonagem
  {
    /// <summary>
    /// The three lines are built once per state instance and reused on every intro.
    /// </summary>
    private readonly FalaEstado falaNormal = new FalaEstado( "020", 4 );
    private readonly FalaEstado falaCristiano = new FalaEstado( "023", 4 );
    private readonly FalaEstado falaLucyB = new FalaEstado( "025", 4 );

    public EstadoApresentacao2( Personagem personagem )
      : base( "Apresentacao2", "ApresentacaoBSideP2", personagem ) {}

    private float FrameFala => Constantes.LucyB.Float( "Apresentacao2.FrameFala");

    protected override void OnInicializar() => this.personagem.EstaControlavel = false;

    public override void Update( int frameAtual )
    {
      // The int frame is compared for equality with a float constant. A whole value such as 40
      // fires at frame 40, while a value like 40.5 never matches.
      if ( frameAtual == (double) this.FrameFala )
      {
        // Types are tested in order and the first match wins; any other opponent gets the normal
        // line.
        if ( this.adversario is PersonagemCristiano )
          this.personagem.ControladorFalas.ReproduzirFala(this.falaCristiano);
        else if ( this.adversario is PersonagemLucyB )
          this.personagem.ControladorFalas.ReproduzirFala(this.falaLucyB);
        else
          this.personagem.ControladorFalas.ReproduzirFala(this.falaNormal);
      }
      if ( !this.AnimacaoChegouAoFim() )
        return;
      this.personagem.ControladorEstados.TrocarEstado("Gingando");
    }
  }
}
