/*
 * Releases a crouch back into Gingando, passed as the second base argument. It needs the character
 * on the ground and in control.
 */
using Zalvovo.Engine;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    public class AcaoInterromperAbaixar : AcaoPersonagem
    {
        public AcaoInterromperAbaixar(Personagem personagem)
            : base("InterromperAbaixar", "Gingando", "SoltarBaixo", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // While control is locked, releasing down does not end the crouch through this action.
            bool foiExecutada = personagem.EstaControlavel && personagem.EstaNoChao;
            return new ExecucaoAcao() { FoiExecutada = foiExecutada, IdEstado = IdEstado };
        }
    }
}
