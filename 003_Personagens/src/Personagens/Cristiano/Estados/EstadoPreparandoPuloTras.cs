/*
 * Wind-up for the backward jump. Entry removes control and turns to face the opponent, and only
 * TrafCimaEmPe may follow. The vertical input held at frame 3 picks the high or the low backward
 * jump, which starts at frame 4.
 */
namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
   using System.Collections.Generic;

   using Zalvovo.TrafMinimal.Jogabilidade;

   public class EstadoPreparandoPuloTras : EstadoPersonagem
   {
      private bool puloAlto;

      public EstadoPreparandoPuloTras(Personagem personagem) : base("PreparandoPuloTras", "PulaAntecipa", personagem) { }

      protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
      {
         return new List<string> { "TrafCimaEmPe" };
      }

      protected override void OnInicializar()
      {
         this.personagem.EstaControlavel = false;

         this.CorrigirLado();
      }

      public override void Update(int frameAtual)
      {
         this.personagem.AtualizarFisica();

         if (frameAtual == 3)
         {
            // Only the input held on frame 3 counts; holding up on any other frame has no effect.
            this.puloAlto = this.GetDirecionalVerticalSegurado() == DirecionalSegurado.Cima;
         }

         if (frameAtual == 4)
         {
            this.personagem.ControladorEstados.TrocarEstado(this.puloAlto ? "PulandoTrasAlto" : "PulandoTrasBaixo");
         }
      }
   }
}
