/*
 * Fires whenever the character is on the ground and controllable. It has no Gana requirement and
 * no cancel path, so it never reports a cancellation.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
   using Zalvovo.TrafMinimal.Jogabilidade;

   public class AcaoLevantarTrafTras : AcaoPersonagem
   {
      public AcaoLevantarTrafTras(Personagem personagem) : base("LevantarTrafTras", "LevantarTrafTras", "TrasTraf", personagem) { }

      public override ExecucaoAcao ExecucaoAcaoNesteFrame()
      {
         var execucaoAcao = new ExecucaoAcao() { IdEstado = this.IdEstado };
         if (this.personagem.EstaNoChao && this.personagem.EstaControlavel)
         {
            execucaoAcao.FoiExecutada = true;
         }

         return execucaoAcao;
      }
   }
}
