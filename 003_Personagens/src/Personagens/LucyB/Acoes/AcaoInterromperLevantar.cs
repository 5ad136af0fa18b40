/*
 * Action named InterromperLevantar that targets the Abaixada state and executes only while the
 * character is controllable and on the ground.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    public class AcaoInterromperLevantar : AcaoPersonagem
    {
        public AcaoInterromperLevantar(Personagem personagem)
            : base("InterromperLevantar", "Abaixada", "SegurarBaixo", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var foiExecutada = personagem.EstaControlavel && personagem.EstaNoChao;

            return new ExecucaoAcao { FoiExecutada = foiExecutada, IdEstado = IdEstado };
        }
    }
}
