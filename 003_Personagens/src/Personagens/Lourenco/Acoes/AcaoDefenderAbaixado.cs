/*
 * Crouching defence on input "SegurarBaixoTras" that fires only while this character is
 * controllable and grounded and the opponent's current state reports DeAtaque.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoDefenderAbaixado : AcaoPersonagem
    {

        /// <summary>
        /// The horizontal inversion flag follows AdversarioEstaNaEsquerda, so it changes as the
        /// opponent crosses sides.
        /// </summary>
        public override bool InverterDirecionalHorizontal
        {
            get { return AdversarioEstaNaEsquerda(); }
        }

        public AcaoDefenderAbaixado(Personagem personagem)
            : base("DefenderAbaixado", "DefenderAbaixadoInicio", "SegurarBaixoTras", personagem) { }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // The cast requires the opponent's current state to be an EstadoPersonagem; any other
            // type throws InvalidCastException.
            bool Executada = personagem.EstaControlavel && personagem.EstaNoChao && ((EstadoPersonagem)Adversario.ControladorEstados.EstadoAtual).DeAtaque;

            return new ExecucaoAcao
            {
                FoiExecutada = Executada,
                IdEstado = IdEstado
            };
        }
    }
}
