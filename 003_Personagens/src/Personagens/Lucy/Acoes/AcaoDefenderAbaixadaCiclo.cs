/*
 * Keeps Lucy in the crouching guard cycle while the adversary's current state is an attack. It
 * also allows entry straight from the standing guard cycle.
 */
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.Lucy.Estados;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    public class AcaoDefenderAbaixadaCiclo : AcaoPersonagem
    {
        public AcaoDefenderAbaixadaCiclo(Personagem personagem)
            : base("DefenderAbaixadaCiclo", "DefenderAbaixadaCiclo", "SegurarBaixoTras", personagem)
        {
        }

        public override bool InverterDirecionalHorizontal { get { return AdversarioEstaNaEsquerda(); } }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // Being in EstadoDefenderEmPeCiclo replaces the controllability check, so a guard
            // already in progress can switch to the crouching cycle even while EstaControlavel is
            // false. Grounding and an attacking adversary are still required.
            var foiExecutada = (personagem.EstaControlavel || (personagem.ControladorEstados.EstadoAtual is EstadoDefenderEmPeCiclo)) && personagem.EstaNoChao
                && ((EstadoPersonagem)Adversario.ControladorEstados.EstadoAtual).DeAtaque;

            return new ExecucaoAcao
            {
                FoiExecutada = foiExecutada,
                IdEstado = IdEstado,
            };
        }
    }
}
