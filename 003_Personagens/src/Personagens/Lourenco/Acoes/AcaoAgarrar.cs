/*
 * Grab is allowed only when the grabber is controllable, both fighters are on the ground, the
 * opponent is controllable or attacking, and their X positions are at most 85 apart. For example,
 * X 300 against X 380 qualifies, and 300 against 390 does not.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
   using System;
   using Zalvovo.TrafMinimal.Jogabilidade;

   public class AcaoAgarrar : AcaoPersonagem
   {
      public AcaoAgarrar(Personagem personagem)
         : base("Agarrar", "AgarraoComeco", "FrenteTraf", personagem) { }

      public override ExecucaoAcao ExecucaoAcaoNesteFrame()
      {
         var foiExecutada = this.personagem.EstaControlavel &&
                            (this.Adversario.EstaControlavel || EstadoAdversario.DeAtaque) &&
                            (personagem.EstaNoChao && this.Adversario.EstaNoChao) &&
                            Math.Abs(this.personagem.Posicao.X - this.Adversario.Posicao.X) <= 85;

         return new ExecucaoAcao { FoiExecutada = foiExecutada, IdEstado = this.IdEstado };
      }
   }
}
