/*
 * Lets Lucy enter her crouching guard cycle when she is on the floor and the opponent's current
 * state is an attack. She can start it either while controllable or straight from the standing
 * guard cycle.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.LucyB.Estados;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    public class AcaoDefenderAbaixadaCiclo : AcaoPersonagem
    {
        public AcaoDefenderAbaixadaCiclo(Personagem personagem) : 
            base("DefenderAbaixadaCiclo", "DefenderAbaixadaCiclo", "SegurarBaixoTras", personagem) { }

        /// <summary>
        /// When the opponent is on the left, the horizontal input is read mirrored.
        /// </summary>
        public override bool InverterDirecionalHorizontal => AdversarioEstaNaEsquerda();

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // The adversary's state is cast to EstadoPersonagem to read DeAtaque. If that state is
            // some other type, the cast throws InvalidCastException.
            var foiExecutada =
                (personagem.EstaControlavel || 
                    personagem.ControladorEstados.EstadoAtual is EstadoDefenderEmPeCiclo)&& 
                personagem.EstaNoChao && 
                ((EstadoPersonagem)Adversario.ControladorEstados.EstadoAtual).DeAtaque;
            return new ExecucaoAcao {FoiExecutada = foiExecutada, IdEstado = IdEstado};
        }
    }
}
