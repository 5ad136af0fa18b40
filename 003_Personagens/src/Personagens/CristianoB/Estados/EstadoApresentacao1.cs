using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
  /// <summary>Estado da apresentação.</summary>
  public class EstadoApresentacao1 : EstadoPersonagem
  {
    /// <summary>
    /// Inicializa um novo EstadoApresentacao1 com um nome, uma animação e um personagem.
    /// </summary>
    public EstadoApresentacao1( Personagem personagem )
      : base( "Apresentacao1", "ApresentacaoBside01", personagem ) {}

    /// <summary>Define que o personagem não é controlável.</summary>
    protected override void OnInicializar() => this.personagem.EstaControlavel = false;

    /// <summary>
    /// Troca de estado, trocando o estado atual do personagem para Gingando, caso a animação tenha chegado ao fim.
    /// </summary>
    /// <param name="frameAtual">O frame atual.</param>
    public override void Update( int frameAtual)
    {
      // The early return keeps the character here, uncontrollable, until the animation ends.
      // frameAtual is unused.
      if ( !this.AnimacaoChegouAoFim() )
        return;
      this.personagem.ControladorEstados.TrocarEstado("Gingando");
    }
  }
}
