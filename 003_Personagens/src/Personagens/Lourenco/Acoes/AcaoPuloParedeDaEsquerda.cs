/*
 * Lets the character start the left wall jump when it is controllable, airborne and touching the
 * left wall; this is checked once per frame.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoPuloParedeDaEsquerda : AcaoPersonagem
    {
        public AcaoPuloParedeDaEsquerda(Personagem personagem)
            : base("PuloParedeDaEsquerda", "PuloParedeDaEsquerda", "SegurarCimaDireita", personagem)
        {

        }

        //-----

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // X must equal the stage's XParedeEsquerda exactly. A position even slightly off that
            // value does not count.
            var executar = personagem.EstaControlavel && !personagem.EstaNoChao && personagem.Posicao.X == telaLuta.Cenario.XParedeEsquerda;

            var execucaoAcao = new ExecucaoAcao()
            {
                FoiExecutada = executar,
                IdEstado = IdEstado
            };

            return execucaoAcao;
        }
    }
}
