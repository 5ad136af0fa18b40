/*
 * Left wall jump: fires only for a controllable airborne character whose X exactly equals the
 * stage's left wall X. Being even slightly off, such as X 1 against a wall at 0, fails.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
   using Zalvovo.TrafMinimal.Jogabilidade;

   public class AcaoPuloParedeDaEsquerda : AcaoPersonagem
   {
      public AcaoPuloParedeDaEsquerda(Personagem personagem) : base("PuloParedeDaEsquerda", "PuloParedeDaEsquerda", "SegurarCimaDireita", personagem) { }

      public override ExecucaoAcao ExecucaoAcaoNesteFrame()
      {
         var foiExecutada = this.personagem.EstaControlavel && !this.personagem.EstaNoChao && this.personagem.Posicao.X == this.telaLuta.Cenario.XParedeEsquerda;

         return new ExecucaoAcao { FoiExecutada = foiExecutada, IdEstado = this.IdEstado };
      }
   }
}
