/*
 * Crouching-guard loop state that keeps the character blocking while the opponent's state is an
 * attack, then moves to DefenderAbaixadoFim. A countdown, FramesParaFicarControlavel, withholds
 * control after each block. It can be carried over from EstadoDefenderEmPeCiclo on entry and is
 * reset to 15 by OnDefendendo. Update decrements it, runs physics and fixes facing before testing
 * the opponent.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
  public class EstadoDefenderAbaixadoCiclo : EstadoPersonagem
  {
    public EstadoDefenderAbaixadoCiclo( Personagem personagem )
      : base( "DefenderAbaixadoCiclo", "DefesaBaixo01", personagem ) {}

    protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
    {
      return new List<string>
      {
        "Especial2EmPe", "Especial1EmPe", "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar",
        "ContraAtacar",
        "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe",
        "PrepararDashTras", "PrepararDashFrente", "PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto",
        "AndarFrente", 
        "DefenderEmPeCiclo", "DefenderAbaixadoInterromper"
      };
    }

    protected override void OnInicializar()
    {
      // If the state currently held by ControladorEstados is the standing guard loop, its
      // remaining countdown is copied, so switching guard height does not restore control early.
      // Otherwise the count starts at 0.
      if (personagem.ControladorEstados.EstadoAtual is EstadoDefenderEmPeCiclo)
        FramesParaFicarControlavel = ((EstadoDefenderEmPeCiclo) personagem.ControladorEstados.EstadoAtual).FramesParaFicarControlavel;
      else
        FramesParaFicarControlavel = 0;
      // Control is given only when no lockout frames remain.
      personagem.EstaControlavel = FramesParaFicarControlavel == 0;
    }

    public int FramesParaFicarControlavel { get; set; }

    /// <summary>
    /// Each block restarts a 15-frame lockout and the guard animation. A block during an existing
    /// lockout extends it back to 15 rather than adding to it.
    /// </summary>
    protected override void OnDefendendo()
    {
      this.personagem.EstaControlavel = false;
      this.FramesParaFicarControlavel = 15;
      this.personagem.Sprite.ControladorAnimacoes.ReiniciarAnimacao();
    }

    public override void Update( int frameAtual)
    {
      // The count only falls while positive, and control returns on the frame it reaches 0. From
      // 15, that is the 15th Update.
      if ( this.FramesParaFicarControlavel > 0)
      {
        --this.FramesParaFicarControlavel;
        if ( this.FramesParaFicarControlavel == 0)
          this.personagem.EstaControlavel = true;
      }
      this.personagem.AtualizarFisica();
      this.CorrigirLado(false);
      // The opponent's current state is cast to EstadoPersonagem to read DeAtaque. Once the
      // opponent leaves an attack state, the guard ends on the same frame.
      if ( ((EstadoPersonagem) this.adversario.ControladorEstados.EstadoAtual).DeAtaque )
        return;
      this.personagem.ControladorEstados.TrocarEstado("DefenderAbaixadoFim");
    }
  }
}
