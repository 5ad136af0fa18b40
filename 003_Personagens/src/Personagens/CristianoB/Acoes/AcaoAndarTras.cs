/*
 * Walk-back action that fires on a frame only when the character is both controllable and on the
 * ground. It never counts as a cancel, and either way it reports the state it leads to.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
    public class AcaoAndarTras : AcaoPersonagem
    {
        public AcaoAndarTras(Personagem personagem)
            : base("AndarTras", "AndandoTras", "SegurarTras", personagem) {}

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            bool foiExecutada = personagem.EstaControlavel && personagem.EstaNoChao;
            return new ExecucaoAcao { FoiExecutada = foiExecutada, IdEstado = IdEstado };
        }
    }
}
