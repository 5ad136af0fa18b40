/*
 * Decides whether the backward walk starts, and it needs the character to be controllable and on
 * the ground.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    public class AcaoAndarTras : AcaoPersonagem
    {
        public AcaoAndarTras(Personagem personagem)
            : base("AndarTras", "AndandoTras", "SegurarTras", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucaoAcao = this.personagem.EstaControlavel && this.personagem.EstaNoChao;
            return new ExecucaoAcao { FoiExecutada = execucaoAcao, IdEstado = this.IdEstado };
        }
    }
}
