/*
 * Time-out loss state that removes control on entry and defines no Update or follow-up state of
 * its own.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
   using Zalvovo.TrafMinimal.Jogabilidade;

   public class EstadoPerderTempo : EstadoPersonagem
   {
      public EstadoPerderTempo(Personagem personagem) : base("PerderTempo", "DerrotaTempo", personagem) { }

      protected override void OnInicializar()
      {
         this.personagem.EstaControlavel = false;
      }
   }
}
