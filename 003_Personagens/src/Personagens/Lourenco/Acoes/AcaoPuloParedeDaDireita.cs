/*
 * Decides whether the jump off the right wall starts. It needs the character to be controllable
 * and airborne.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoPuloParedeDaDireita : AcaoPersonagem
    {
        public AcaoPuloParedeDaDireita(Personagem personagem)
            : base("PuloParedeDaDireita", "PuloParedeDaDireita", "SegurarCimaEsquerda", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // The position must equal the right wall X exactly. Being one unit short fails this
            // float comparison.
            var execucaoAcao = this.personagem.EstaControlavel && !this.personagem.EstaNoChao && this.personagem.Posicao.X == this.telaLuta.Cenario.XParedeDireita;
            return new ExecucaoAcao { FoiExecutada = execucaoAcao, IdEstado = this.IdEstado };
        }
    }
}
