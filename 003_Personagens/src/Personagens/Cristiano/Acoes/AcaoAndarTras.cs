/*
 * Defines a backward-walk action that executes this frame only while the character is controllable
 * and on the ground, returning the base's IdEstado as its target.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
    public class AcaoAndarTras : AcaoPersonagem
    {
        public AcaoAndarTras(Personagem personagem)
            : base("AndarTras", "AndandoTras", "SegurarTras", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var foiExecutada = personagem.EstaControlavel && personagem.EstaNoChao;

            return new ExecucaoAcao { FoiExecutada = foiExecutada, IdEstado = IdEstado };
        }
    }
}
