/*
 * Decides whether the standing up-traf may start. A grounded character gets it freely when
 * controllable or while in one of the three jump-preparation states, and otherwise only inside a
 * cancel window.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
    public class AcaoTrafCimaEmPe : AcaoPersonagem
    {
        public AcaoTrafCimaEmPe(Personagem personagem) : base("TrafCimaEmPe", "TrafCimaEmPe", "CimaTrafSimultaneo", personagem) { }
        
        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucao = new ExecucaoAcao { IdEstado = IdEstado };
            if (personagem.EstaNoChao)
            {
                // The jump-preparation states are matched by their Id strings, so renaming one of
                // them would silently drop this shortcut.
                if (personagem.EstaControlavel || personagem.ControladorEstados.EstadoAtual.Id == "PreparandoPuloFrente" || personagem.ControladorEstados.EstadoAtual.Id == "PreparandoPuloTras" || personagem.ControladorEstados.EstadoAtual.Id == "PreparandoPuloReto")
                {
                    execucao.FoiExecutada = true;
                }
                else if (PodeCancelarNesteFrame())
                {
                    // A free-cancel state lets the move through at any Gana without flagging a
                    // cancel. Any other cancel needs at least 100 Gana and sets
                    // OcorreuCancelamento.
                    if (EstadoPersonagem.CancelamentoGratis || personagem.Gana >= 100)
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
