/*
 * Decides whether Lucy's standing up-attack starts. It is allowed for free from control or from
 * any of the three jump preparations, or as a cancel that is free or costs 100 Gana.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.LucyB.Estados;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    public class AcaoTrafCimaEmPe : AcaoPersonagem
    {
        public AcaoTrafCimaEmPe(Personagem personagem) : base("TrafCimaEmPe", "TrafCimaEmPe", "CimaTrafSimultaneo", personagem) { }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucaoAcao = new ExecucaoAcao { IdEstado = IdEstado };
            if (personagem.EstaNoChao)
            {
                // Jump preparation states are not controllable, but they are accepted here. This
                // lets the input cut a jump start-up short.
                if (personagem.EstaControlavel || 
                    personagem.ControladorEstados.EstadoAtual.Id == "PreparandoPuloFrente" ||
                    personagem.ControladorEstados.EstadoAtual.Id == "PreparandoPuloTras" ||
                    personagem.ControladorEstados.EstadoAtual.Id == "PreparandoPuloReto")
                    execucaoAcao.FoiExecutada = true;
                else if (PodeCancelarNesteFrame() && (EstadoPersonagem.CancelamentoGratis || personagem.Gana >= 100))
                {
                    // OcorreuCancelamento is true only for a paid cancel. For example, with Gana
                    // 100 in a non-free state it executes and is flagged, while with Gana 99 it
                    // does not execute.
                    execucaoAcao.FoiExecutada = true;
                    execucaoAcao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
                }
            }
            return execucaoAcao;
        }
    }
}
