/*
 * Decides each frame whether holding back starts the standing block loop. It needs the ground, an
 * attacking adversary state, and either control or the crouching block loop.
 */
using Microsoft.Xna.Framework.Input;
using Zalvovo.Ecs;
using Zalvovo.TrafMinimal.Personagens.LucyB.Estados;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    public class AcaoDefenderEmPeCiclo : AcaoPersonagem
    {
        public AcaoDefenderEmPeCiclo(Personagem personagem)
            : base("DefenderEmPeCiclo", "DefenderEmPeCiclo", "SegurarTras", personagem)
        {
        }

        public override bool InverterDirecionalHorizontal
        {
            get
            {
                // Mirrors the horizontal input reading when the adversary is on the left.
                return AdversarioEstaNaEsquerda();
            }
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // EstadoDefenderAbaixadaCiclo takes the place of control here, letting a crouching
            // block move into a standing one while the adversary is still attacking.
            bool foiExecutada = (personagem.EstaControlavel || personagem.ControladorEstados.EstadoAtual is EstadoDefenderAbaixadaCiclo) && personagem.EstaNoChao && ((EstadoPersonagem)Adversario.ControladorEstados.EstadoAtual).DeAtaque;
            return new ExecucaoAcao() { FoiExecutada = foiExecutada, IdEstado = IdEstado };
        }
    }
}
