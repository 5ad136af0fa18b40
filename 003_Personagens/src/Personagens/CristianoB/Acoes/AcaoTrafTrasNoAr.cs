/*
 * Air back-strike action, usable only while airborne, either with free control or by cancelling
 * the current state. A cancel needs the state to have landed a hit or not be an attack, plus
 * either a free cancel or 100 Gana.
 */
using Zalvovo.Engine;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
    public class AcaoTrafTrasNoAr : AcaoPersonagem
    {
        public AcaoTrafTrasNoAr(Personagem personagem)
			: base("TrafTrasNoAr", "TrafTrasNoAr", "TrasTraf", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            ExecucaoAcao resultado = new ExecucaoAcao();
            resultado.IdEstado = IdEstado;

            if (!personagem.EstaNoChao)
            {
                if (personagem.EstaControlavel)
                {
                    resultado.FoiExecutada = true;
                }
                else if (PodeCancelarNesteFrame())
                {
                    // Attack states can only be cancelled after they have hit something.
                    // Non-attack states skip this requirement.
                    if (!EstadoPersonagem.DeAtaque || PegouAlgumHit)
                    {
                        // Example: an attack state that has already hit, with CancelamentoGratis
                        // false and Gana at 120, executes with OcorreuCancelamento true. If the
                        // state's cancel is free, the flag is false.
                        if (EstadoPersonagem.CancelamentoGratis || personagem.Gana >= 100)
                        {
                            resultado.FoiExecutada = true;
                            resultado.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
                        }
                    }
                }
            }

            return resultado;
        }
    }
}
