using Xunit;
using Zalvovo.Ecs;
using Zalvovo.TrafMinimal;
using Zalvovo.TrafMinimal.Telas;

namespace Zalvovo.Tests.Jogo
{
    [Collection(ColecaoJogo.Nome)]
    public class TelasTests
    {
        private static string TelaAtual()
        {
            return JogoEmTeste.Executar(j => SystemsManager.Get<GerenciadorTelas>().TelaAtual.Id);
        }

        [Fact]
        public void OJogoComecaNaTelaDeTitulo()
        {
            JogoEmTeste.Executar(j => SystemsManager.Get<GerenciadorTelas>().TrocarTela("TelaTitulo"));
            JogoEmTeste.EsperarFrames(5);
            Assert.Equal("TelaTitulo", TelaAtual());
            JogoEmTeste.Pressionar("c");
            Assert.Equal("TelaConfiguracao", TelaAtual());
        }
    }
}
