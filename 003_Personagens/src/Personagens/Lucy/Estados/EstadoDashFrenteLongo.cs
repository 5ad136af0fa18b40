/*
 * Long forward dash. Entry applies a horizontal impulse with friction, spawns a dash spark flipped
 * against the facing direction and plays the dash sound. Update advances physics and, when the
 * animation ends, clears motion and returns to Gingando. Control stays on for the whole dash, so
 * any listed attack or jump may interrupt it on any frame.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
   using System.Collections.Generic;

   using Zalvovo.Engine;
   using Zalvovo.TrafMinimal.New;
   using Zalvovo.TrafMinimal.Jogabilidade;

   using Zalvovo.TrafMinimal.Sparks;

   public class EstadoDashFrenteLongo : EstadoPersonagem
   {
      private const float Atrito = 1.0330578f;

      private const float ImpulsoHorizontal = 22.727272f;

      public EstadoDashFrenteLongo(Personagem personagem) : base("DashFrenteLongo", "Dash02Frente", personagem) { }

      /// <summary>
      /// Dashes, guards and walking are absent, so only attacks, specials and jump starts can chain
      /// from the dash.
      /// </summary>
      protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
      {
         return new List<string>
         {
            "Especial2EmPe", "Especial1EmPe",
            "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe",
            "PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto"
         };
      }

      protected override void OnInicializar()
      {
         this.personagem.EstaControlavel = true;

         this.personagem.AplicarFisica(ImpulsoHorizontal, 0, Atrito, 0, 0, 0);

         this.telaLuta.InserirSpark(new Dash(this.personagem.Posicao, !this.personagem.ViradoParaDireita), PosicaoNaCamada.Frente);

         Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
      }

      public override void Update(int frameAtual)
      {
         this.personagem.AtualizarFisica();

         if (this.AnimacaoChegouAoFim())
         {
            // Motion is zeroed before the switch so the dash's speed does not carry over into
            // Gingando.
            this.personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            this.personagem.ControladorEstados.TrocarEstado("Gingando");
         }
      }
   }

}
