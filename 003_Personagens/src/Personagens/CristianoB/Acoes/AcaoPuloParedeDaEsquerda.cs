/*
 * Jump off the left wall. It is allowed only while the character is controllable, airborne and
 * exactly at the stage's left wall X, and it is locked out for a while right after stopping
 * flight.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
    public class AcaoPuloParedeDaEsquerda : AcaoPersonagem
    {
        public AcaoPuloParedeDaEsquerda(Personagem personagem) : base("PuloParedeDaEsquerda", "PuloParedeDaEsquerda", "SegurarCimaDireita", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // X is compared with == as a float, so it matches only when the position sits exactly
            // on XParedeEsquerda.
            var ok = personagem.EstaControlavel &&
                     !personagem.EstaNoChao &&
                     personagem.Posicao.X == telaLuta.Cenario.XParedeEsquerda;

            // Blocks the jump early in PararVoo. If the constant is 5, frames below 5 of that
            // state reject the jump and later frames allow it.
            if (personagem.ControladorEstados.EstadoAtual.Id == "PararVoo"
                && personagem.ControladorEstados.FrameAtual < Constantes.CristianoB.Int("PuloParede.FrameDepoisDeVoar"))
            {
                ok = false;
            }

            return new ExecucaoAcao { FoiExecutada = ok, IdEstado = IdEstado };
        }
    }
}
