/*
 * Standing guard action that reports success while the opponent is in an attacking state. Its
 * directional input is read mirrored according to which side the opponent stands on.
 */
using Zalvovo.Engine;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
    public class AcaoDefenderEmPe : AcaoPersonagem
    {
        public AcaoDefenderEmPe(Personagem personagem)
			: base("DefenderEmPe", "DefenderEmPeInicio", "SegurarTras", personagem)
        {
        }

        public override bool InverterDirecionalHorizontal
        {
            // When the opponent is on the left, the horizontal direction is reversed, so the held
            // input counts as back relative to the opponent.
            get { return AdversarioEstaNaEsquerda(); }
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // The opponent's current state is cast to EstadoPersonagem, so it must be one or the
            // cast throws. Guard starts only on the ground, with control, and while that state's
            // DeAtaque is true.
            bool foiExecutada = personagem.EstaControlavel && personagem.EstaNoChao && ((EstadoPersonagem)Adversario.ControladorEstados.EstadoAtual).DeAtaque;
            return new ExecucaoAcao() { FoiExecutada = foiExecutada, IdEstado = IdEstado };
        }
    }
}
