/*
 * Hit-reaction state that runs the character's physics each frame and decides where the hit ends.
 * If the character is on the ground between frames 12 and 18, it moves to Dano01Chao. If the
 * character reaches the ground from the air at frame 19 or later, it moves to Pousando. A landing
 * before frame 19 is handled inside the state: sound, spark, stopped physics and a position
 * snapped to AlturaChao. Y grows downward here, since Y below AlturaChao means airborne.
 */
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
  public class EstadoDano01 : EstadoPersonagem
  {
    public EstadoDano01( Personagem personagem )
      : base( "Dano01", "Dano01", personagem ) {}
    
    /// <summary>
    /// Only air actions are offered, so while hit the character can act only in ways meant for the
    /// air.
    /// </summary>
    protected override System.Collections.Generic.ICollection<string> GerarIdsProximasAcoesPossiveis()
    {
      return new System.Collections.Generic.List<string>{
        "Especial1NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr",
        "IniciarVoo", "TrafNoAr", "PuloParedeDaDireita", "PuloParedeDaEsquerda", "DefenderNoAr"
      };
    }

    protected override void OnInicializar()
    {
      this.personagem.EstaControlavel = false;
      // A hit taken above the floor line marks the character as airborne even if the previous
      // state had it grounded.
      if ( this.personagem.Posicao.Y < this.cenario.AlturaChao )
        this.personagem.EstaNoChao = false;
      // Vertical motion is zeroed only when the character is grounded with positive vertical
      // velocity and acceleration. That is downward motion that would push it into the floor; any
      // other case keeps its motion.
      if ( !this.personagem.EstaNoChao || this.personagem.Velocidade.Y <= 0.0 || this.personagem.Aceleracao.Y <= 0.0 )
        return;
      this.personagem.Velocidade = new Vector2( this.personagem.Velocidade.X, 0.0f );
      this.personagem.Aceleracao = new Vector2( this.personagem.Aceleracao.X, 0.0f );
    }

    public override void Update( int frameAtual)
    {
      // Physics runs before the ground tests, so every check below sees this frame's new position.
      this.personagem.AtualizarFisica();
      if ( this.personagem.Posicao.Y < this.cenario.AlturaChao )
        this.personagem.EstaNoChao = false;
      // A landing before frame 19 is absorbed here. The physics is reset and Y is snapped to
      // AlturaChao, so the check just below sees the character on the ground. For example, landing
      // at frame 14 leads straight to Dano01Chao.
      if ( this.personagem.Posicao.Y >= this.cenario.AlturaChao && !this.personagem.EstaNoChao && frameAtual < 19 )
      {
        this.personagem.EstaNoChao = true;
        Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom( "Aterrissagem" ).Play();
        this.telaLuta.InserirSpark( new Arrastar( this.personagem.Posicao, this.personagem.ViradoParaDireita ), PosicaoNaCamada.Frente );
        this.personagem.AplicarFisica( 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, true );
        this.personagem.Posicao = new Vector2( this.personagem.Posicao.X, this.cenario.AlturaChao );
      }
      // Control returns at frame 18, the last frame of the window where Dano01Chao can still be
      // chosen.
      if ( frameAtual == 18)
        this.personagem.EstaControlavel = true;
      // Frames 12 to 18 on the ground end the hit early in Dano01Chao. A character that landed at
      // frame 5 stays here, held on the floor, until frame 12 triggers this.
      if (frameAtual > 11 && frameAtual < 19 && this.personagem.Posicao.Y >= (double) this.cenario.AlturaChao)
      {
        this.personagem.ControladorEstados.TrocarEstado("Dano01Chao");
      }else{
      if ( this.personagem.EstaNoChao )
      {
        // Keeps a grounded character pinned to the floor, with no vertical drift, while it waits
        // for frame 12.
        this.personagem.Velocidade = new Vector2( this.personagem.Velocidade.X, 0.0f );
        this.personagem.Posicao = new Vector2( this.personagem.Posicao.X, this.cenario.AlturaChao );
      }
      // Pousando is reached only when the character is not flagged grounded, is at or below the
      // floor, and the frame is 19 or later. For example, one that falls until frame 25 lands
      // through this path.
      if ( this.personagem.EstaNoChao || this.personagem.Posicao.Y < this.cenario.AlturaChao || frameAtual < 19 )
        return;
      this.personagem.ControladorEstados.TrocarEstado("Pousando");
      this.telaLuta.InserirSpark( new Pouso( this.personagem ), PosicaoNaCamada.Frente );
      Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom( "Aterrissagem" ).Play();
      }
    }
  }
}
