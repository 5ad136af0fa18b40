/*
 * Rising back strike action for a grounded character who is in control. With control locked it
 * never fires, because there is no cancel path.
 */
using Zalvovo.Engine;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    public class AcaoLevantarTrafTras : AcaoPersonagem
    {
        public AcaoLevantarTrafTras(Personagem personagem)
			: base("LevantarTrafTras", "LevantarTrafTras", "TrasTraf", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            ExecucaoAcao resultado = new ExecucaoAcao();
            resultado.IdEstado = IdEstado;

            // Both conditions must hold. Otherwise FoiExecutada keeps ExecucaoAcao's default.
            if (personagem.EstaNoChao && personagem.EstaControlavel)
            {
                resultado.FoiExecutada = true;
            }

            return resultado;
        }
    }
}
