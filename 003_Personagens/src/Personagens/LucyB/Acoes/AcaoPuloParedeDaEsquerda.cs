/*
 * Wall jump that fires only while the character is controllable, airborne and standing exactly at
 * the stage's left-wall X coordinate.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    public class AcaoPuloParedeDaEsquerda : AcaoPersonagem
    {
        public AcaoPuloParedeDaEsquerda(Personagem personagem)
            : base("PuloParedeDaEsquerda", "PuloParedeDaEsquerda", "SegurarCimaDireita", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // Exact float equality: an X even slightly off XParedeEsquerda does not qualify.
            bool foiExecutada = personagem.EstaControlavel
                && !personagem.EstaNoChao
                && personagem.Posicao.X == telaLuta.Cenario.XParedeEsquerda;

            return new ExecucaoAcao
                   {
                       FoiExecutada = foiExecutada,
                       IdEstado = IdEstado
                   };
        }
    }
}
