/*
 * Gates the second standing special to the ground and to Gana. A controllable character needs 200.
 * Cancelling out of another state inside its cancel window needs 200 if that state cancels for
 * free, and 300 otherwise. No Gana is spent here.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoEspecial2EmPe : AcaoPersonagem
    {
        public AcaoEspecial2EmPe(Personagem personagem)
            : base("Especial2EmPe", "Especial2EmPe", "FrenteTrasFrenteTraf", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucao = new ExecucaoAcao()
                               {
                                   IdEstado = IdEstado
                               };

            if (personagem.EstaNoChao)
            {
                if (personagem.EstaControlavel && personagem.Gana >= 200)
                {
                    execucao.FoiExecutada = true;
                }
                else if (PodeCancelarNesteFrame())
                {
                    // && binds tighter than ||, so this reads as (free cancel and Gana >= 200) or
                    // Gana >= 300. Example: Gana 250 executes in a free-cancel state with
                    // OcorreuCancelamento false, but fails in a normal state.
                    if (EstadoPersonagem.CancelamentoGratis && personagem.Gana >= 200 || personagem.Gana >= 300)
                    {
                        execucao.FoiExecutada = true;
                        execucao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
                    }
                }
            }

            return execucao;
        }
    }
}
