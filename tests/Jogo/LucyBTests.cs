using Xunit;
using Zalvovo.TrafMinimal.Telas;

namespace Zalvovo.Tests.Jogo
{
    /// <summary>LucyB (índice 0 da FabricaPersonagens) contra Lourenço, numa luta começada pela TelaSelecao.</summary>
    [Collection(ColecaoJogo.Nome)]
    public class LucyBTests
    {
        [Fact]
        public void CadaAcaoAlcancaOSeuEstado()
        {
            GolpesEmTeste.NenhumaFalha(GolpesEmTeste.AcoesQueNaoAlcancamOSeuEstado(0));
        }

        [Fact]
        public void CadaAtaqueAcertaOAdversarioEmPe()
        {
            GolpesEmTeste.NenhumaFalha(GolpesEmTeste.AtaquesQueNaoAcertam(0));
        }

        [Fact]
        public void EstadosEAcoesSeNomeiamEntreSi()
        {
            TelaLuta luta = JogoEmTeste.IniciarLuta(0, 2);
            GolpesEmTeste.NenhumaFalha(PersonagemEmTeste.IdsQueFaltam(luta.PersonagemUm));
        }
    }
}
