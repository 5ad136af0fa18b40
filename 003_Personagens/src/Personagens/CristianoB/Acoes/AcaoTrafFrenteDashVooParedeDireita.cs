/*
 * Fires whenever the character is controllable and its X equals the stage's right wall X exactly.
 * Unlike the left wall jump, it does not check whether the character is on the ground.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
    public class AcaoTrafFrenteDashVooParedeDireita : AcaoPersonagem
    {
        public AcaoTrafFrenteDashVooParedeDireita(Personagem personagem) : base("TrafFrenteDashVooParedeDireita", "TrafFrenteDashVooParedeDireita", "EsquerdaTraf", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            return new ExecucaoAcao
            {
                FoiExecutada = personagem.EstaControlavel && personagem.Posicao.X == telaLuta.Cenario.XParedeDireita,
                IdEstado = IdEstado
            };
        }
    }
}
