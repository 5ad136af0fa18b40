/*
 * Crouching guard loop. Entry copies the control lockout from a standing guard loop if that is the
 * current state, so changing stance does not reset it. Each blocked hit (OnDefendendo) locks
 * control for 15 frames and restarts the animation. Update counts the lockout down, turns to face
 * the opponent, and leaves to DefenderAbaixadoFim once the opponent's state is no longer an
 * attack.
 */
namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
   using System.Collections.Generic;

   using Zalvovo.TrafMinimal.Jogabilidade;

   public class EstadoDefenderAbaixadoCiclo : EstadoPersonagem
   {
      public EstadoDefenderAbaixadoCiclo(Personagem personagem)
         : base("DefenderAbaixadoCiclo", "DefesaBaixo01", personagem) { }

      protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
      {
         return new List<string>
         {
            "Especial2EmPe", "Especial1EmPe", 
            "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar", "ContraAtacar", "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe",
            "PrepararDashTras", "PrepararDashFrente", "PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto", 
            "AndarFrente", "DefenderEmPeCiclo", "DefenderAbaixadoInterromper"
         };
      }

      protected override void OnInicializar()
      {
         // The as cast yields null for any state that is not EstadoDefenderEmPeCiclo, and such a
         // state starts with no lockout and full control.
         var estadoAtual = this.personagem.ControladorEstados.EstadoAtual as EstadoDefenderEmPeCiclo;
         if (estadoAtual != null)
         {
            this.FramesParaFicarControlavel = estadoAtual.FramesParaFicarControlavel;
         }
         else
         {
            this.FramesParaFicarControlavel = 0;
         }

         this.personagem.EstaControlavel = this.FramesParaFicarControlavel == 0;
      }

      /// <summary>
      /// Frames left before control returns, where 0 means controllable.
      /// EstadoDefenderAbaixadoInicio also sets this directly right after switching here.
      /// </summary>
      public int FramesParaFicarControlavel { get; set; }

      protected override void OnDefendendo()
      {
         this.personagem.EstaControlavel = false;

         this.FramesParaFicarControlavel = 15;
         this.personagem.Sprite.ControladorAnimacoes.ReiniciarAnimacao(false);
      }

      public override void Update(int frameAtual)
      {
         // Control comes back on the Update that takes the counter to 0. For example, 15 set by a
         // block returns control 15 Updates later.
         if (this.FramesParaFicarControlavel > 0)
         {
            this.FramesParaFicarControlavel--;
            if (FramesParaFicarControlavel == 0)
            {
               this.personagem.EstaControlavel = true;
            }
         }

         this.personagem.AtualizarFisica();

         this.CorrigirLado();

         // The cast assumes the opponent's current state is an EstadoPersonagem.
         if (!((EstadoPersonagem)this.adversario.ControladorEstados.EstadoAtual).DeAtaque)
         {
            this.personagem.ControladorEstados.TrocarEstado("DefenderAbaixadoFim");
         }
      }
   }
}
