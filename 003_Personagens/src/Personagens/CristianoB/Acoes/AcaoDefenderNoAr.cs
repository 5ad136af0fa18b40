/*
 * Defines the airborne block action. It fires only while the character is controllable and off the
 * ground, and the adversary's current state is an attack.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
    public class AcaoDefenderNoAr : AcaoPersonagem
    {
        public AcaoDefenderNoAr(Personagem personagem) : base("DefenderNoAr", "DefenderNoArInicio", "SegurarTras", personagem) { }

        public override bool InverterDirecionalHorizontal
        {
            get { return AdversarioEstaNaEsquerda(); }
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // This cast requires the adversary's current state to be an EstadoPersonagem; DeAtaque
            // then decides whether the block applies.
            var foiExecutada = personagem.EstaControlavel && !personagem.EstaNoChao && ((EstadoPersonagem) (Adversario.ControladorEstados.EstadoAtual)).DeAtaque;
                               
            return new ExecucaoAcao {FoiExecutada = foiExecutada, IdEstado = IdEstado};
        }
    }
}
