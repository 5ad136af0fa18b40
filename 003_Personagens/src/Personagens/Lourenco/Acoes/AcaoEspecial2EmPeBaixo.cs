/*
 * Defines an action leading to the Especial2EmPeBaixo state.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoEspecial2EmPeBaixo : AcaoPersonagem
    {
        public AcaoEspecial2EmPeBaixo(Personagem personagem)
            : base("Especial2EmPeBaixo", "Especial2EmPeBaixo", "BaixoTrafEspecial", personagem)
        {

        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucaoAcao = new ExecucaoAcao() { IdEstado = IdEstado };
            // Fires only when the fighter is not on the ground and is controllable. There is no
            // cancel path.
            if (!personagem.EstaNoChao && personagem.EstaControlavel)
            {
                execucaoAcao.FoiExecutada = true;
            }
            return execucaoAcao;
        }
    }
}
