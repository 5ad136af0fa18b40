/*
 * Action whose ExecucaoAcaoNesteFrame reports execution on every call, with no check of ground,
 * control, meter or cancel window, and carries the action's IdEstado.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
    public class AcaoPararAndarTras : AcaoPersonagem
    {
        public AcaoPararAndarTras(Personagem personagem)
            : base("PararAndarTras", "ParandoAndar", "SoltarTras", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            return new ExecucaoAcao { FoiExecutada = true, IdEstado = IdEstado };
        }
    }
}
