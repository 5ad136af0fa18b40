/*
 * Low back attack state that corrects facing, locks control and adds 10 Gana on entry. It plays a
 * swing sound at FrameSom, runs physics each frame and switches to Abaixada when the animation
 * finishes. Its cancel window and sound frame come from Constantes.Lucy, and only TrafEmPe is
 * offered as a follow-up.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
  public class EstadoTrafBaixoTrasEmPe : EstadoPersonagem
  {
    public EstadoTrafBaixoTrasEmPe(Personagem personagem )
      : base( "TrafBaixoTrasEmPe", "BotaoDiagonalTras", personagem )
    {
      // Cancels out of this state are free, so actions that allow free cancels spend no Gana.
      // Because DeAtaque is true, some of those actions still require a landed hit.
      this.CancelamentoGratis = true;
    }

    /// <summary>
    /// Constants are read from Constantes.Lucy, not Constantes.LucyB, on every access.
    /// </summary>
    private int PrimeiroFrameCancel => Constantes.Lucy.Int( "TrafBaixoTrasEmPe.PrimeiroFrameCancel");

    private int UltimoFrameCancel => Constantes.Lucy.Int( "TrafBaixoTrasEmPe.UltimoFrameCancel");

    private int FrameSom => Constantes.Lucy.Int( "TrafBaixoTrasEmPe.FrameSom");

    public override bool DeAtaque => true;

    protected override ICollection<string> GerarIdsProximasAcoesPossiveis() => new List<string>{ "TrafEmPe" };

    protected override IList<FalaEstado> GerarFalasEstado()
    {
      return new List<FalaEstado>() { new FalaEstado("005", 2) };
    }

    /// <summary>
    /// Both bounds are exclusive. With PrimeiroFrameCancel 8 and UltimoFrameCancel 12, only frames
    /// 9 to 11 allow a cancel.
    /// </summary>
    public override bool PodeCancelarNesteFrame( int frame ) => frame > this.PrimeiroFrameCancel && frame < this.UltimoFrameCancel;

    protected override void OnInicializar()
    {
      this.CorrigirLado(false);
      this.personagem.EstaControlavel = false;
      // Gana rises by 10 on every entry, whether or not the attack connects.
      this.personagem.Gana += 10;
    }

    public override void Update( int frameAtual)
    {
      if ( frameAtual == this.FrameSom )
        Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom( "Cortar o Ar 1").Play();
      this.personagem.AtualizarFisica();
      // The state ends crouched in Abaixada rather than back in Gingando.
      if ( this.AnimacaoChegouAoFim() )
        this.personagem.ControladorEstados.TrocarEstado("Abaixada");
    }
  }
}
