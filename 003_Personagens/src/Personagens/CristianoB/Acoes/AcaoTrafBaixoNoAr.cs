/*
 * Defines an airborne action for CristianoB. It fires freely while the character is controllable,
 * and otherwise only as a cancel out of the current state.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.CristianoB.Estados;
using Microsoft.Xna.Framework;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
	public class AcaoTrafBaixoNoAr : AcaoPersonagem
	{
        public AcaoTrafBaixoNoAr(Personagem personagem)
            : base("TrafBaixoNoAr", "TrafBaixoNoAr", "BaixoTraf", personagem)
		{
			
		}
		
		#region ExecucaoAcaoNesteFrame()
		
		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			ExecucaoAcao execucao = new ExecucaoAcao();
			execucao.IdEstado = IdEstado;
			
			// Nothing happens on the ground, and FoiExecutada keeps its default false.
			if (!personagem.EstaNoChao)
			{
				if (personagem.EstaControlavel)
				{
					execucao.FoiExecutada = true;
				}
				else if (PodeCancelarNesteFrame())
				{
                    // A cancel is allowed only from a non-attack state, or from an attack that has
                    // already landed a hit.
                    if (!EstadoPersonagem.DeAtaque || PegouAlgumHit)
					{
                        if (EstadoPersonagem.CancelamentoGratis || personagem.Gana >= 100)
						{
							execucao.FoiExecutada = true;
                            // The cancellation is flagged only when it was paid for with Gana. For
                            // example, a state without a free cancel and Gana at 100 gives
                            // FoiExecutada true and OcorreuCancelamento true.
                            execucao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
						}
					}
				}
			}
			
			return execucao;
		}
		
		#endregion
	}
}
