/*
 * Action that enters Especial1EmPeCima whenever the character is controllable and on the ground,
 * with no Gana check here.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    public class AcaoEspecial1EmPeCima : AcaoPersonagem
    {
        public AcaoEspecial1EmPeCima(Personagem personagem)
            : base("Especial1EmPeCima", "Especial1EmPeCima", "CimaTraf", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var foiExecutada = personagem.EstaControlavel && personagem.EstaNoChao;

            return new ExecucaoAcao { FoiExecutada = foiExecutada, IdEstado = IdEstado };
        }
    }
}
