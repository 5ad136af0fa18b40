/*
 * Start of the crouching guard. The character is controllable, turns to face the opponent, and
 * ends in DefenderAbaixadoFim when the opponent is no longer attacking. A blocked hit moves into
 * DefenderAbaixadoCiclo and sets that state up from here.
 */
namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
   using System.Collections.Generic;

   using Zalvovo.TrafMinimal.Jogabilidade;

   public class EstadoDefenderAbaixadoInicio : EstadoPersonagem
   {
      public EstadoDefenderAbaixadoInicio(Personagem personagem) : base("DefenderAbaixadoInicio", "DefesaBaixo00", personagem) { }

      protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
      {
         return new List<string>
         {
            "Especial2EmPe", "Especial1EmPe", 
            "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar", "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe",
            "PrepararDashTras", "PrepararDashFrente", "PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto",
            "AndarFrente", "DefenderEmPeCiclo", "DefenderAbaixadoInterromper"
         };
      }

      protected override void OnInicializar()
      {
         this.personagem.EstaControlavel = true;
      }

      protected override void OnDefendendo()
      {
         // After this switch, EstadoAtual is the loop state, and the lines below act on it. The
         // cast to EstadoDefenderAbaixadoCiclo expects exactly that.
         this.personagem.ControladorEstados.TrocarEstado("DefenderAbaixadoCiclo");
         ((EstadoPersonagem)this.personagem.ControladorEstados.EstadoAtual).Defendeu = true;

         // The loop's entry found no standing-guard state and made the character controllable, so
         // control is cleared again here.
         this.personagem.EstaControlavel = false;

         var estadoCiclo = (EstadoDefenderAbaixadoCiclo)this.personagem.ControladorEstados.EstadoAtual;
         // This gives the same 15-frame lockout the loop applies on its own blocks.
         estadoCiclo.FramesParaFicarControlavel = 15;

         this.personagem.Sprite.ControladorAnimacoes.Update();
      }

      public override void Update(int frameAtual)
      {
         this.personagem.AtualizarFisica();

         this.CorrigirLado();

         if (!((EstadoPersonagem)this.adversario.ControladorEstados.EstadoAtual).DeAtaque)
         {
            this.personagem.ControladorEstados.TrocarEstado("DefenderAbaixadoFim");
         }
      }
   }
}
