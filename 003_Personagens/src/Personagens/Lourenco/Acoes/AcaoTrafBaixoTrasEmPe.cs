/*
 * Lourenco's grounded down-back attack action. It can start from free control or as a cancel out
 * of the state it is in.
 */
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoTrafBaixoTrasEmPe : AcaoPersonagem
    {
        public AcaoTrafBaixoTrasEmPe(Personagem personagem) : base("TrafBaixoTrasEmPe", "TrafBaixoTrasEmPe", "BaixoTrasTraf", personagem) { }

        /// <summary>
        /// On the ground it fires if the character is controllable. Otherwise it fires only if
        /// EstadoPersonagem is not an attack, the cancel window is open this frame, and
        /// CancelamentoGratis is set; all three must hold.
        /// </summary>
        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // Monta a ação que vai retornar
            ExecucaoAcao execucaoAcao = new ExecucaoAcao() { IdEstado = IdEstado };


            // Só pode fazer a ação no chão
            if (personagem.EstaNoChao && (personagem.EstaControlavel || (!EstadoPersonagem.DeAtaque && PodeCancelarNesteFrame() && EstadoPersonagem.CancelamentoGratis)))
                execucaoAcao.FoiExecutada = true;


            return execucaoAcao;
        }
    }
}
