/*
 * Action named InterromperLevantar that targets the Abaixado state and executes only while the
 * character is controllable and on the ground.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoInterromperLevantar : AcaoPersonagem
    {
        public AcaoInterromperLevantar(Personagem personagem)
            : base("InterromperLevantar", "Abaixado", "SegurarBaixo", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var foiExecutada = personagem.EstaControlavel && personagem.EstaNoChao;

            return new ExecucaoAcao { FoiExecutada = foiExecutada, IdEstado = IdEstado };
        }
    }
}
