/*
 * Start of the back dash. On the ground it fires freely when the character is controllable.
 * Otherwise it fires as a cancel when the cancel window is open and Gana is at least 100. In the
 * air it never fires.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
   using Zalvovo.TrafMinimal.Jogabilidade;

   public class AcaoPrepararDashTras : AcaoPersonagem
   {
      public AcaoPrepararDashTras(Personagem personagem) : base("PrepararDashTras", "PreparandoDashTras", "TrasTras", personagem) { }

      public override ExecucaoAcao ExecucaoAcaoNesteFrame()
      {
         var execucaoAcao = new ExecucaoAcao { IdEstado = this.IdEstado };

         if (!this.personagem.EstaNoChao)
         {
            return execucaoAcao;
         }

         if (this.personagem.EstaControlavel)
         {
            execucaoAcao.FoiExecutada = true;
            return execucaoAcao;
         }

         // Unlike the specials, CancelamentoGratis gives no discount here, and this path is always
         // flagged as a cancellation.
         if (this.PodeCancelarNesteFrame() && this.personagem.Gana >= 100)
         {
            execucaoAcao.FoiExecutada = true;
            execucaoAcao.OcorreuCancelamento = true;
            return execucaoAcao;
         }

         return execucaoAcao;
      }
   }
}
