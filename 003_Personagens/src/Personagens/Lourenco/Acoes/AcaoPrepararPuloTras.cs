/*
 * Lourenco's back-jump preparation, fired by holding up-back, leading to "PreparandoPuloTras". It
 * executes only when the character is both controllable and on the ground.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    using Zalvovo.TrafMinimal.Jogabilidade;

    public class AcaoPrepararPuloTras : AcaoPersonagem
    {
        public AcaoPrepararPuloTras(Personagem personagem)
            : base("PrepararPuloTras", "PreparandoPuloTras", "SegurarCimaTras", personagem)
        {
        }

        public override bool InverterDirecionalHorizontal
        {
            // The input is flipped when the opponent is on the left, so back always points away
            // from the opponent.
            get { return this.AdversarioEstaNaEsquerda(); }
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var foiExecutada = this.personagem.EstaControlavel && this.personagem.EstaNoChao;
            return new ExecucaoAcao {FoiExecutada = foiExecutada, IdEstado = this.IdEstado};
        }
    }
}
