/*
 * Get-up state: the character is placed back on the ground without control and returns to Gingando
 * when the animation ends.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
   using Zalvovo.TrafMinimal.Jogabilidade;

   public class EstadoLevantando : EstadoPersonagem
   {
      public EstadoLevantando(Personagem personagem) : base("Levantando", "Levantando", personagem) { }

      protected override void OnInicializar()
      {
         this.personagem.EstaControlavel = false;
         this.personagem.EstaNoChao = true;
      }

      public override void Update(int frameAtual)
      {
         if (this.AnimacaoChegouAoFim())
         {
            this.personagem.ControladorEstados.TrocarEstado("Gingando"); 
         }
      }
   }
}
