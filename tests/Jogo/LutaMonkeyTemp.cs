using System;
using Xunit;
using Xunit.Abstractions;
using Zalvovo.Ecs;
using Zalvovo.TrafMinimal;
using Zalvovo.TrafMinimal.Telas;

namespace Zalvovo.Tests.Jogo
{
    [Collection(ColecaoJogo.Nome)]
    public class LutaMonkeyTemp
    {
        private readonly ITestOutputHelper saida;
        public LutaMonkeyTemp(ITestOutputHelper saida) { this.saida = saida; }

        [Theory]
        [InlineData(0, 1)] [InlineData(1, 2)] [InlineData(2, 3)] [InlineData(3, 0)]
        [InlineData(0, 2)] [InlineData(1, 3)] [InlineData(2, 0)] [InlineData(3, 1)]
        [InlineData(0, 0)] [InlineData(1, 1)] [InlineData(2, 2)] [InlineData(3, 3)]
        public void Macaco(int um, int dois)
        {
            var r = new Random(um * 7 + dois);
            string[] k1 = { "w", "a", "s", "d", "f", "f", "f" };
            string[] k2 = { "Up", "Left", "Down", "Right", "l", "l", "l" };
            TelaLuta luta = JogoEmTeste.IniciarLuta(um, dois);
            for (int i = 0; i < 150; i++)
            {
                string a = k1[r.Next(k1.Length)], b = k2[r.Next(k2.Length)];
                if (r.Next(3) == 0) JogoEmTeste.Pressionar(r.Next(1, 8), a, b, k1[r.Next(4)]);
                else JogoEmTeste.Pressionar(r.Next(1, 8), a, b);
                if (JogoEmTeste.Executar(j => SystemsManager.Get<GerenciadorTelas>().TelaAtual.Id) != "TelaLuta") break;
            }
            saida.WriteLine(JogoEmTeste.Executar(j => luta.PersonagemUm.Nome + " " + luta.PersonagemUm.Vida + " x " + luta.PersonagemDois.Nome + " " + luta.PersonagemDois.Vida + " " + luta.Estado + " " + luta.VitoriasUm + ":" + luta.VitoriasDois));
        }
    }
}
