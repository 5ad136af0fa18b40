/*
 * Allows walking forward on any frame in which the character is both controllable and on the
 * ground; an airborne or locked character is refused. No other input or position check is made
 * here beyond those two flags.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    public class AcaoAndarFrente : AcaoPersonagem
    {
        public AcaoAndarFrente(Personagem personagem)
            : base("AndarFrente", "AndandoFrente", "SegurarFrente", personagem)
        {

        }

        //-----

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            bool movimentar = personagem.EstaControlavel && personagem.EstaNoChao;            

            var execucaoAcao = new ExecucaoAcao()
            {
                FoiExecutada = movimentar,
                IdEstado = IdEstado
            };

            return execucaoAcao;
        }
    }
}
