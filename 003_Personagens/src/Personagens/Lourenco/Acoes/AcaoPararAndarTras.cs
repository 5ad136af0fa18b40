/*
 * Defines an action leading to ParandoAndarTras.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoPararAndarTras : AcaoPersonagem
    {
        public AcaoPararAndarTras(Personagem personagem)
            : base("PararAndarTras", "ParandoAndarTras", "SoltarTras", personagem)
        {

        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // There is no control, ground or cancel test, so every check reports the action as
            // executed.
            return new ExecucaoAcao()
            {
                FoiExecutada = true,
                IdEstado = IdEstado
            };
        }
    }
}
