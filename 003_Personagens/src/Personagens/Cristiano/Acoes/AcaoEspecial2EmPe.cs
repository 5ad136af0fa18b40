/*
 * Each frame, decides whether the grounded special move may start. The returned ExecucaoAcao tells
 * the caller whether it fired and whether firing counts as a cancel of the current state. It never
 * fires while the character is in the air.
 */
namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
   using Zalvovo.TrafMinimal.Jogabilidade;

   public class AcaoEspecial2EmPe : AcaoPersonagem
   {
      public AcaoEspecial2EmPe(Personagem personagem)
         : base("Especial2EmPe", "Especial2EmPe", "FrenteTrasFrenteTraf", personagem) { }

      public override ExecucaoAcao ExecucaoAcaoNesteFrame()
      {
         var execucaoAcao = new ExecucaoAcao() { IdEstado = this.IdEstado };

         if (!this.personagem.EstaNoChao)
         {
            return execucaoAcao;
         }

         // From a controllable state, at least 200 Gana is all that is needed.
         if (this.personagem.EstaControlavel && this.personagem.Gana >= 200)
         {
            execucaoAcao.FoiExecutada = true;
         }
         else if (this.PodeCancelarNesteFrame())
         {
            // A cancel needs 300 Gana, or only 200 when the current state allows free cancels. For
            // example, with 250 Gana it fires only on a free cancel.
            if ((EstadoPersonagem.CancelamentoGratis && this.personagem.Gana >= 200) || this.personagem.Gana >= 300) 
            {
               execucaoAcao.FoiExecutada = true;

               // A free cancel is not reported as a cancellation.
               if (!EstadoPersonagem.CancelamentoGratis)
               {
                  execucaoAcao.OcorreuCancelamento = true;
               }
            }
         }

         return execucaoAcao;
      }
   }
}
