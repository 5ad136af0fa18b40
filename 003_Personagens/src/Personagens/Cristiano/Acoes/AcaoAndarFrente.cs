/*
 * Reports the forward walk as executed only when the character is both controllable and on the
 * ground. OcorreuCancelamento is left at its default, so this action has no cancel path and no
 * Gana cost.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
    public class AcaoAndarFrente : AcaoPersonagem
    {
        public AcaoAndarFrente(Personagem personagem) : base("AndarFrente", "AndandoFrente", "SegurarFrente", personagem) { }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var executar = personagem.EstaControlavel && personagem.EstaNoChao;

            return new ExecucaoAcao { FoiExecutada = executar, IdEstado = IdEstado };
        }
    }
}
