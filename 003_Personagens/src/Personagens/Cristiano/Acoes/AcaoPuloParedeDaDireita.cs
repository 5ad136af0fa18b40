/*
 * Decides whether Cristiano can start a jump off the right-hand wall on this frame. It requires
 * him to be controllable, in the air and pressed exactly against the right wall, and it blocks the
 * jump for a short time after leaving the "PararVoo" state.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
    public class AcaoPuloParedeDaDireita : AcaoPersonagem
    {
        public AcaoPuloParedeDaDireita(Personagem personagem)
            : base("PuloParedeDaDireita", "PuloParedeDaDireita", "SegurarCimaEsquerda", personagem) { }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // The X test is an exact float equality, so it only passes when the position equals
            // XParedeDireita exactly.
            var foiExecutada =
                personagem.EstaControlavel &&
                !personagem.EstaNoChao &&
                personagem.Posicao.X == telaLuta.Cenario.XParedeDireita;
            // Early in "PararVoo" the jump is refused even if the other conditions hold; the frame
            // limit is read from the Cristiano constants.
            if (personagem.ControladorEstados.EstadoAtual.Id == "PararVoo" &&
                personagem.ControladorEstados.FrameAtual < Constantes.Cristiano.Int("PuloParede.FrameDepoisDeVoar"))
            {
                foiExecutada = false;
            }
            return new ExecucaoAcao { FoiExecutada = foiExecutada, IdEstado = IdEstado };
        }
    }
}
