/*
 * Gates the standing-defense interrupt action. ExecucaoAcaoNesteFrame reports it as executed only
 * while the character is controllable and on the ground. InverterDirecionalHorizontal flips the
 * horizontal direction whenever the adversary is on the left.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
    public class AcaoDefenderEmPeInterromper : AcaoPersonagem
    {
        public AcaoDefenderEmPeInterromper(Personagem personagem) : base("DefenderEmPeInterromper", "DefenderEmPeFim", "SoltarTras", personagem)
        {
        }

        public override bool InverterDirecionalHorizontal
        {
            // Evaluated on each read, so the flip follows the adversary as the two sides change.
            get { return AdversarioEstaNaEsquerda(); }
        }
    
        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var foiExecutada = personagem.EstaControlavel && personagem.EstaNoChao;
            return new ExecucaoAcao { FoiExecutada = foiExecutada, IdEstado = IdEstado };
        }
    }
}
