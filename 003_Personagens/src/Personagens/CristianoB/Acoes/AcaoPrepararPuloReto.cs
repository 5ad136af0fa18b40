/*
 * Neutral jump wind-up action, allowed only when the character is on the ground and in control.
 */
using Zalvovo.Engine;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
    public class AcaoPrepararPuloReto : AcaoPersonagem
    {
        public AcaoPrepararPuloReto(Personagem personagem)
            : base("PrepararPuloReto", "PreparandoPuloReto", "SegurarCima", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // A locked character, for example one in the middle of an attack, cannot start the
            // jump because no cancel branch exists here.
            bool foiExecutada = personagem.EstaControlavel && personagem.EstaNoChao;
            return new ExecucaoAcao() { FoiExecutada = foiExecutada, IdEstado = IdEstado };
        }
    }
}
