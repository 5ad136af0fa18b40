/*
 * Decides whether down plus attack ("BaixoTraf") enters "TrafBaixoEmPe" on the ground. It fires
 * freely when controllable, or as a cancel out of the current state.
 */
using Zalvovo.Ecs;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
    public class AcaoTrafBaixoEmPe : AcaoPersonagem
    {
        public AcaoTrafBaixoEmPe(Personagem personagem)
            : base("TrafBaixoEmPe", "TrafBaixoEmPe", "BaixoTraf", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucao = new ExecucaoAcao() { IdEstado = IdEstado };
            if (personagem.EstaNoChao)
            {
                if (personagem.EstaControlavel)
                {
                    execucao.FoiExecutada = true;
                }
                else if (PodeCancelarNesteFrame())
                {
                    // An attacking state can be cancelled only after it has landed a hit
                    // (PegouAlgumHit). A state that is not an attack can be cancelled anywhere in
                    // its window.
                    if (!EstadoPersonagem.DeAtaque || PegouAlgumHit)
                    {
                        // A state with CancelamentoGratis needs no Gana and is not flagged as a
                        // cancel. Any other state needs Gana of 100 or more and gets
                        // OcorreuCancelamento set to true.
                        if (EstadoPersonagem.CancelamentoGratis || personagem.Gana >= 100)
                        {
                            execucao.FoiExecutada = true;
                            execucao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
                        }
                    }
                }
            }
            return execucao;
        }
    }
}
