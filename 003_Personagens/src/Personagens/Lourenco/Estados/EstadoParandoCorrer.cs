/*
 * Run-stop state: control is off on entry, physics advances each frame, control returns on the
 * frame set by a constant, and the state ends in Gingando with the animation. Every frame counts
 * as cancellable and CancelamentoGratis is set. The special actions in this document therefore
 * treat it as a free cancel: they need only 200 Gana and do not report a cancellation.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
   using System.Collections.Generic;

   using Zalvovo.Engine;
   using Zalvovo.TrafMinimal.New;
   using Zalvovo.TrafMinimal.Jogabilidade;
   

   public class EstadoParandoCorrer : EstadoPersonagem
   {
      public EstadoParandoCorrer(Personagem personagem) : base("ParandoCorrer", "Dash03CorrePara", personagem)
      {
         CancelamentoGratis = true;
      }

      private float FrameControlavel
      {
         get { return Constantes.Lourenco.Float("ParandoCorrer.FrameControlavel"); }
      }

      protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
      {
         return new List<string>
         {
            "Especial2EmPe", "Especial1EmPe", 
            "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar", "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe",
            "PrepararDashTras", "PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto",
            "DefenderAbaixado","DefenderEmPe", "Abaixar", "AndarFrente", "AndarTras"
         };
      }

      /// <summary>
      /// The frame number is ignored, so cancels are open for the whole state.
      /// </summary>
      public override bool PodeCancelarNesteFrame(int frame)
      {
         return true;
      }

      protected override void OnInicializar()
      {
         this.personagem.EstaControlavel = false;
      }

      public override void Update(int frameAtual)
      {
         this.personagem.AtualizarFisica();

         // FrameControlavel is a float compared to an int frame, so it matches only when the
         // constant holds a whole number.
         if (frameAtual == FrameControlavel)
         {
            personagem.EstaControlavel = true;
         }

         if (this.AnimacaoChegouAoFim())
         {
            this.personagem.ControladorEstados.TrocarEstado("Gingando");
         }
      }
   }
}
