/*
 * Backward-jump preparation action: it fires whenever the character is controllable and on the
 * ground.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    public class AcaoPrepararPuloTras : AcaoPersonagem
    {
        public AcaoPrepararPuloTras(Personagem personagem) 
            : base("PrepararPuloTras", "PreparandoPuloTras", "SegurarCimaTras", personagem)
        {
        }

        /// <summary>
        /// Horizontal input is mirrored when the opponent is on the left, so back is judged
        /// relative to the opponent's side.
        /// </summary>
        public override bool InverterDirecionalHorizontal
        {
            get { return AdversarioEstaNaEsquerda(); }
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var foiExecutada = personagem.EstaControlavel && personagem.EstaNoChao;
            return new ExecucaoAcao
            {
                FoiExecutada = foiExecutada,
                IdEstado = IdEstado
            };
        }
    }
}
