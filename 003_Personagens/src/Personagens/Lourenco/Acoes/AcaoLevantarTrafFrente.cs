/*
 * Ground action that executes only for a controllable character standing on the ground. It has no
 * cancel path, so in every other case FoiExecutada keeps its default of false.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoLevantarTrafFrente : AcaoPersonagem
    {
        public AcaoLevantarTrafFrente(Personagem personagem)
            : base("LevantarTrafFrente", "LevantarTrafFrente", "FrenteTraf", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var e = new ExecucaoAcao { IdEstado = IdEstado };

            if (personagem.EstaNoChao && personagem.EstaControlavel)
            {
                e.FoiExecutada = true;
            }

            return e;
        }
    }
}
