/*
 * Executes only when the character is controllable and on the ground. There is no meter or cancel
 * path, so in any other case FoiExecutada stays false.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoLevantarAbaixado : AcaoPersonagem
    {
        public AcaoLevantarAbaixado(Personagem personagem)
            : base("LevantarAbaixado", "LevantandoAbaixado", "SoltarBaixo", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var executada = personagem.EstaControlavel && personagem.EstaNoChao;
            return new ExecucaoAcao { FoiExecutada = executada, IdEstado = IdEstado };
        }
    }
}
