/*
 * Decides whether the forward jump starts, and it needs the character to be controllable and on
 * the ground.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoPrepararPuloFrente : AcaoPersonagem
    {
        public AcaoPrepararPuloFrente(Personagem personagem)
            : base("PrepararPuloFrente", "PreparandoPuloFrente", "SegurarCimaFrente", personagem)
        {
        }

        /// <summary>
        /// Mirrors the horizontal input when the opponent is on the left, so "SegurarCimaFrente"
        /// means toward the opponent.
        /// </summary>
        public override bool InverterDirecionalHorizontal
        {
            get
            {
                return this.AdversarioEstaNaEsquerda();
            }
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucaoAcao = this.personagem.EstaControlavel && this.personagem.EstaNoChao;
            return new ExecucaoAcao { FoiExecutada = execucaoAcao, IdEstado = this.IdEstado };
        }
    }
}
