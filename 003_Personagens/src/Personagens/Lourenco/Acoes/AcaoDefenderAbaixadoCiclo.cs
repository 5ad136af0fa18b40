/*
 * Lourenco's crouching block action. It fires only on the ground and only while the opponent's
 * current state is an attack.
 */
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.Lourenco.Estados;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoDefenderAbaixadoCiclo : AcaoPersonagem
    {
        public AcaoDefenderAbaixadoCiclo(Personagem personagem) : base("DefenderAbaixadoCiclo", "DefenderAbaixadoCiclo", "SegurarBaixoTras", personagem) { }


        /// <summary>
        /// Whether the horizontal direction is inverted follows AdversarioEstaNaEsquerda, so the
        /// "SegurarBaixoTras" input depends on which side the opponent is on.
        /// </summary>
        public override bool InverterDirecionalHorizontal { get { return AdversarioEstaNaEsquerda(); } }

        /// <summary>
        /// The EstadoDefenderEmPeCiclo exception lets a standing block turn into a crouching block
        /// even during its lockout frames, while EstaControlavel is false.
        /// </summary>
        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // Monta a ação que vai retornar
            bool foiExecutada = ((personagem.EstaControlavel || personagem.ControladorEstados.EstadoAtual is EstadoDefenderEmPeCiclo)
                && personagem.EstaNoChao && ((EstadoPersonagem)Adversario.ControladorEstados.EstadoAtual).DeAtaque);

            return new ExecucaoAcao() { FoiExecutada = foiExecutada, IdEstado = IdEstado };
        }
    }
}
