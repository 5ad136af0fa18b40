/*
 * Decides each frame whether the character may start this grab, and returns that verdict together
 * with the action's IdEstado.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    public class AcaoEspecial1EmPeAgarrar : AcaoPersonagem
    {
        public AcaoEspecial1EmPeAgarrar(Personagem personagem)
            : base("Especial1EmPeAgarrar", "Especial1EmPeAgarraoComeco", "FrenteTraf", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // Both conditions must hold: in the air, or while the character is uncontrollable, the
            // action is refused.
            var foiExecutada = personagem.EstaControlavel && personagem.EstaNoChao;

            return new ExecucaoAcao { FoiExecutada = foiExecutada, IdEstado = IdEstado };
        }
    }
}
