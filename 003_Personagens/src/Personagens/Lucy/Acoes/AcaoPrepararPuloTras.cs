/*
 * Starts "PreparandoPuloTras" from "SegurarCimaTras" when the character is controllable and on the
 * ground.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    public class AcaoPrepararPuloTras : AcaoPersonagem
    {
        public AcaoPrepararPuloTras(Personagem personagem)
            : base("PrepararPuloTras", "PreparandoPuloTras", "SegurarCimaTras", personagem)
        {
            
        }

        public override bool InverterDirecionalHorizontal
        {
            // Horizontal input is flipped while the opponent is on the left, so the back-jump
            // direction follows the opponent's side.
            get { return this.AdversarioEstaNaEsquerda(); }
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var ok = this.personagem.EstaControlavel && this.personagem.EstaNoChao;
            return new ExecucaoAcao { FoiExecutada = ok , IdEstado = IdEstado };
        }
    }
}
