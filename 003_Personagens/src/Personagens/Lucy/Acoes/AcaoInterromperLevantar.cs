/*
 * On input "SegurarBaixo" it sends a controllable, grounded character to the Abaixada state;
 * nothing else is checked.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    public class AcaoInterromperLevantar : AcaoPersonagem
    {
        public AcaoInterromperLevantar(Personagem personagem)
            : base("InterromperLevantar", "Abaixada", "SegurarBaixo", personagem) { }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // Both conditions must hold, so holding down mid-air or during a locked state has no
            // effect.
            bool Executada = personagem.EstaControlavel && personagem.EstaNoChao;

            return new ExecucaoAcao
                   {
                       FoiExecutada = Executada,
                       IdEstado = IdEstado
                   };
        }
    }
}
