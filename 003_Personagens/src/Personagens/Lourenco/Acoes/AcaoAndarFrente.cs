/*
 * Walk-forward action, executed whenever the character is controllable and standing on the ground.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoAndarFrente : AcaoPersonagem
    {
        public AcaoAndarFrente(Personagem personagem)
            : base("AndarFrente", "AndandoFrente", "SegurarFrente", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // Both conditions are required, so walking is refused in the air or while locked in
            // another move.
            var foiExecutada = (personagem.EstaControlavel && personagem.EstaNoChao);
            return new ExecucaoAcao
                       {FoiExecutada = foiExecutada, IdEstado = IdEstado};
        }
    }
}
