/*
 * Back-dash wind-up, only on the ground. It starts freely when the character has control.
 * Otherwise it can cancel the current state inside its cancel window if Gana is at least 100.
 */
using Zalvovo.Engine;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    public class AcaoPrepararDashTras : AcaoPersonagem
    {
        public AcaoPrepararDashTras(Personagem personagem)
			: base("PrepararDashTras", "PreparandoDashTras", "TrasTras", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            ExecucaoAcao resultado = new ExecucaoAcao();
            resultado.IdEstado = IdEstado;

            if (personagem.EstaNoChao)
            {
                if (personagem.EstaControlavel)
                {
                    resultado.FoiExecutada = true;
                }
                else if (PodeCancelarNesteFrame() && personagem.Gana >= 100)
                {
                    resultado.FoiExecutada = true;
                    resultado.OcorreuCancelamento = true;
                }
            }

            return resultado;
        }
    }
}
