/*
 * Walk-back action, allowed only on the ground and with control. It has no cancel path, so it
 * cannot interrupt a locked state.
 */
using Zalvovo.Engine;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    public class AcaoAndarTras : AcaoPersonagem
    {
        public AcaoAndarTras(Personagem personagem)
			: base("AndarTras", "AndandoTras", "SegurarTras", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            bool foiExecutada = personagem.EstaControlavel && personagem.EstaNoChao;
            return new ExecucaoAcao() { FoiExecutada = foiExecutada, IdEstado = IdEstado };
        }
    }
}
