/*
 * Air-only special that fires while the character is airborne and controllable and
 * VezesQueFezBotaoSoltoNoEspecial is below 3. That caps it at three uses until the counter goes
 * down.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
   using Zalvovo.TrafMinimal.Jogabilidade;

   public class AcaoEspecial2EmPeSolto : AcaoPersonagem
   {
      public AcaoEspecial2EmPeSolto(Personagem personagem)
         : base("Especial2EmPeSolto", "Especial2EmPeSolto", "TrafSemDirecionaisEspecial", personagem) { }

      public override ExecucaoAcao ExecucaoAcaoNesteFrame()
      {
         var execucaoAcao = new ExecucaoAcao() { IdEstado = this.IdEstado };
         
         // The cast throws InvalidCastException if this action is attached to any character type
         // other than PersonagemLourenco.
         var personagemLourenco = (PersonagemLourenco)this.personagem;

         if (!this.personagem.EstaNoChao && this.personagem.EstaControlavel && personagemLourenco.VezesQueFezBotaoSoltoNoEspecial < 3)
         {
            execucaoAcao.FoiExecutada = true;
         }

         return execucaoAcao;
      }
   }
}
