/*
 * Stop-running action that reports success every time it is evaluated, tagged with this action's
 * state id.
 */
using Zalvovo.Engine;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
    public class AcaoPararCorrer : AcaoPersonagem
    {
        public AcaoPararCorrer(Personagem personagem)
            : base("PararCorrer", "ParandoCorrer", "SoltarFrenteCorrida", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // No check is made on ground contact, control or Gana, so success depends only on this
            // action being evaluated.
            return new ExecucaoAcao() { FoiExecutada = true, IdEstado = IdEstado };
        }
    }
}
