/*
 * Hit reaction with no player control that runs physics every frame. From frame 2 on, once Y is
 * back at or past the floor height, it hands over to DanoCaindo. On entry a hit spark is drawn
 * only while Vida is above zero, so a killing blow shows none.
 */
namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
   using Microsoft.Xna.Framework;

   using Zalvovo.TrafMinimal.New;
   using Zalvovo.TrafMinimal.Jogabilidade;

   public class EstadoDano03 : EstadoPersonagem
   {
      public EstadoDano03(Personagem personagem) : base("Dano03", "Dano03", personagem) { }

      #region Métodos sobrescritos
      protected override void OnInicializar()
      {
         this.personagem.EstaControlavel = false;

         if (this.personagem.Vida > 0)
         {
            this.telaLuta.InserirSpark(new Zalvovo.TrafMinimal.Sparks.X(this.personagem), PosicaoNaCamada.Frente);
         }
      }

      public override void Update(int frameAtual)
      {
         // Frame 2 is the only point where airborne status is worked out again from the floor
         // height, and this happens before physics runs.
         if (frameAtual == 2)
         {
            if (this.personagem.Posicao.Y < this.cenario.AlturaChao)
            {
               this.personagem.EstaNoChao = false;
            }

            // quando o personagem está em cima de um pulando e morre, é preciso zerar a velocidade e aceleração no y para ele não
            //   continuar a flutuar no ar
            if (this.personagem.EstaNoChao && this.personagem.Velocidade.Y > 0 && this.personagem.Aceleracao.Y > 0)
            {
               this.personagem.Velocidade = new Vector2(this.personagem.Velocidade.X, 0);
               this.personagem.Aceleracao = new Vector2(this.personagem.Aceleracao.X, 0);
            }
         }

         this.personagem.AtualizarFisica();

         // A Y smaller than AlturaChao means the character is above the floor. Frames 0 and 1
         // never switch state, even when the character is on the ground.
         if (this.personagem.Posicao.Y < this.cenario.AlturaChao || frameAtual < 2)
         {
            return;
         }

         this.personagem.ControladorEstados.TrocarEstado("DanoCaindo");
      }
      #endregion
   }
}
