/*
 * Action that executes only for a controllable, airborne character whose X position, truncated to
 * int, equals the stage's left wall X.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoEspecial2EmPeParedeDaEsquerda : AcaoPersonagem
    {
        public AcaoEspecial2EmPeParedeDaEsquerda(Personagem personagem)
            : base("Especial2EmPeParedeDaEsquerda", "Especial2EmPeParedeDaEsquerda", "SegurarCimaDireita", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // The int cast drops the fraction, so X 12.9 matches a wall at 12, but X 13.0 does
            // not.
            var executada = personagem.EstaControlavel && !personagem.EstaNoChao &&
                            (int)personagem.Posicao.X == telaLuta.Cenario.XParedeEsquerda;
            return new ExecucaoAcao {FoiExecutada = executada, IdEstado = IdEstado};
        }
    }
}
