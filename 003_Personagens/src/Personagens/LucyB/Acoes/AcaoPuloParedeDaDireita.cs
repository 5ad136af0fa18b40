/*
 * Right-wall jump gate: the action executes only while the character is controllable, airborne,
 * and its X equals the stage's XParedeDireita.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    public class AcaoPuloParedeDaDireita : AcaoPersonagem
    {
        public AcaoPuloParedeDaDireita(Personagem personagem) : base("PuloParedeDaDireita", "PuloParedeDaDireita", "SegurarCimaEsquerda", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // X must equal XParedeDireita exactly; a position even a fraction short of that value
            // does not count.
            var foiExecutada = personagem.EstaControlavel &&
                               !personagem.EstaNoChao &&
                               personagem.Posicao.X == telaLuta.Cenario.XParedeDireita;
            return new ExecucaoAcao { FoiExecutada = foiExecutada, IdEstado = IdEstado };
        }
    }
}
