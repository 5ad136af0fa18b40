/*
 * Defines an action leading to PreparandoPuloFrente when the fighter is controllable and on the
 * ground.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    public class AcaoPrepararPuloFrente : AcaoPersonagem
    {
        public AcaoPrepararPuloFrente(Personagem personagem)
            : base("PrepararPuloFrente", "PreparandoPuloFrente", "SegurarCimaFrente", personagem)
        {

        }

        /// <summary>
        /// Uses the opponent's side instead of facing. The two differ only until the fighter is
        /// turned, and on equal X facing decides.
        /// </summary>
        public override bool InverterDirecionalHorizontal
        {
            get
            {
                return AdversarioEstaNaEsquerda();
            }
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var foiExecutada = personagem.EstaControlavel && personagem.EstaNoChao;

            return new ExecucaoAcao()
            {
                FoiExecutada = foiExecutada,
                IdEstado = IdEstado
            };
        }
    }
}
