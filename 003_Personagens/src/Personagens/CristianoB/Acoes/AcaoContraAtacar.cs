/*
 * Ground counter-attack action that only fires on one exact animation frame and needs a full Gana
 * bar. It is offered to the character's state machine under the id ContraAtacar.
 */
using Zalvovo.Engine;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
    public class AcaoContraAtacar : AcaoPersonagem
    {
        public AcaoContraAtacar(Personagem personagem)
            : base("ContraAtacar", "ContraAtacar", "FrenteTrafSimultaneo", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            ExecucaoAcao resultado = new ExecucaoAcao();
            resultado.IdEstado = IdEstado;

            // All three conditions must hold in the same frame: the character is on the ground,
            // the sprite is on frame 1, and Gana is at least 100. Nothing here subtracts Gana or
            // sets OcorreuCancelamento.
            if (personagem.EstaNoChao && personagem.Sprite.ControladorAnimacoes.FrameAtual == 1 && personagem.Gana >= 100)
            {
                resultado.FoiExecutada = true;
            }

            return resultado;
        }
    }
}
