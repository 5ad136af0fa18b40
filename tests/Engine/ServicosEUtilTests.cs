/*
 * Unit tests for the engine's static helpers, run without opening the game. They check four
 * things: the Servicos registry's Initialize/UnloadContent fan-out and type lookup, how
 * UtilRetangulo moves a box by origin, mirroring and rotation, and the exceptions the animation
 * XML loader raises for a missing tag or attribute. They also check the generic flag-enum helpers.
 * Servicos is static state shared by the whole process, so registrations made here stay there for
 * later tests.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.Engine.ManuseioEntrada.Controles;
using Zalvovo.Engine.ManuseioEntrada.GamePadsGenericos;

namespace Zalvovo.Tests.Engine
{
    public class ServicosEUtilTests
    {
        /// <summary>
        /// Appends "I" plus its name on Initialize and "U" plus its name on UnloadContent to a list
        /// shared across instances, so one list records the call order over every registered
        /// service.
        /// </summary>
        private class ServicoRegistrado : IServico
        {
            private readonly List<string> registro;
            private readonly string nome;

            public ServicoRegistrado(string nome, List<string> registro)
            {
                this.nome = nome;
                this.registro = registro;
            }

            public void Initialize() { registro.Add("I" + nome); }
            public void UnloadContent() { registro.Add("U" + nome); }
        }

        /// <summary>
        /// A distinct runtime type with the fixed name "B". The test expects that registering it
        /// still leaves Get&lt;ServicoRegistrado&gt; returning the first instance.
        /// </summary>
        private class OutroServico : ServicoRegistrado
        {
            public OutroServico(List<string> registro) : base("B", registro) { }
        }

        [Fact]
        public void InitializeEUnloadContentAlcancamCadaIServicoNaOrdemEmQueFoiRegistrado()
        {
            var registro = new List<string>();
            var primeiro = new ServicoRegistrado("A", registro);
            Servicos.Set(primeiro);
            // A value that is not an IServico sits in the registry too; the expected log has only
            // A and B entries, so Initialize and UnloadContent pass it by.
            Servicos.Set(new System.Random());
            Servicos.Set(new OutroServico(registro));

            Servicos.Initialize();
            Servicos.UnloadContent();

            // Every Initialize runs before any UnloadContent, and both walk the services in
            // registration order, not reversed.
            Assert.Equal(new[] { "IA", "IB", "UA", "UB" }, registro);
            Assert.Same(primeiro, Servicos.Get<ServicoRegistrado>());
        }

        [Fact]
        public void TransformarRetanguloPoeACaixaPelaOrigemEspelhaParaAEsquerdaERotaciona()
        {
            // A 30x10 box at (100,200) with origin (5,10); each case below traces from these
            // numbers.
            var caixa = new Rectangle(100, 200, 30, 10);
            var origem = new Vector2(5, 10);

            // Final argument true, no flip: the box moves back by the origin, 100-5=95 and
            // 200-10=190, with its size kept.
            Assert.Equal(new Rectangle(95, 190, 30, 10),
                         UtilRetangulo.TransformarRetangulo(caixa, origem, SpriteEffects.None, TipoRotacao.Nula, true));
            // Final argument false mirrors about the origin: x = 100 - (30 - 5) = 75, and y stays
            // 190.
            Assert.Equal(new Rectangle(75, 190, 30, 10),
                         UtilRetangulo.TransformarRetangulo(caixa, origem, SpriteEffects.None, TipoRotacao.Nula, false));
            // FlipHorizontally with true gives the same 75 as the false case, so the two mirror
            // sources agree.
            Assert.Equal(new Rectangle(75, 190, 30, 10),
                         UtilRetangulo.TransformarRetangulo(caixa, origem, SpriteEffects.FlipHorizontally, TipoRotacao.Nula, true));
            // Clockwise 90 swaps the size to 10x30 and places the box at (100,195).
            Assert.Equal(new Rectangle(100, 195, 10, 30),
                         UtilRetangulo.TransformarRetangulo(caixa, origem, SpriteEffects.None, TipoRotacao.Horaria90, true));
            Assert.Equal(new Rectangle(90, 175, 10, 30),
                         UtilRetangulo.TransformarRetangulo(caixa, origem, SpriteEffects.None, TipoRotacao.AntiHoraria90, true));
            // False alone turns into a horizontal flip; with a 90-degree turn it becomes a
            // vertical flip instead.
            Assert.Equal(SpriteEffects.FlipHorizontally,
                         UtilRetangulo.ObterEspelhamentoFinal(SpriteEffects.None, TipoRotacao.Nula, false));
            Assert.Equal(SpriteEffects.FlipVertically,
                         UtilRetangulo.ObterEspelhamentoFinal(SpriteEffects.None, TipoRotacao.Horaria90, false));
        }

        [Fact]
        public void LeitorDeAnimacoesLevantaAExcecaoQueNomeiaATagOuOAtributoQueFalta()
        {
            // A real temp file, because Carregar takes a path; the finally deletes it even when an
            // assertion fails.
            string caminho = System.IO.Path.GetTempFileName();
            try
            {
                // An empty root must fail on the first child the loader requires, named in
                // NomeTag.
                System.IO.File.WriteAllText(caminho, "<DepositoAnimacoes></DepositoAnimacoes>");
                var tagFaltando = Assert.Throws<TagInexistenteException>(() => ProcessadorXmlDepositoAnimacoes.Carregar(caminho));
                Assert.Equal("Animacoes", tagFaltando.NomeTag);

                // Animacao without an Id attribute: the message has to name both the attribute and
                // the tag that lacks it.
                System.IO.File.WriteAllText(caminho, "<DepositoAnimacoes><Animacoes><Animacao /></Animacoes></DepositoAnimacoes>");
                var atributoFaltando = Assert.Throws<AtributoInexistenteException>(() => ProcessadorXmlDepositoAnimacoes.Carregar(caminho));
                Assert.Contains("Id", atributoFaltando.Message);
                Assert.Contains("Animacao", atributoFaltando.Message);
            }
            finally
            {
                System.IO.File.Delete(caminho);
            }
        }

        [Fact]
        public void FlagsSomamSeTestamEReconhecemCombinacoes()
        {
            // Index 1 must yield Dois, not Um, as the asserts below show, so the index counts from
            // zero. Quatro is then added to the same value.
            var botoes = BotoesGenericos.Nulo.AdicionarFlag(EnumExtension.FlagUnicaPorIndice<BotoesGenericos>(1));
            botoes = botoes.AdicionarFlag(BotoesGenericos.Quatro);

            Assert.True(botoes.PossuiFlag(BotoesGenericos.Dois));
            Assert.True(botoes.PossuiFlag(BotoesGenericos.Quatro));
            Assert.False(botoes.PossuiFlag(BotoesGenericos.Um));
            // Horizontais is expected to be built from other members, while Traf is a single flag.
            Assert.True(EnumExtension.CompostoPorCombinacoes(Comando.Horizontais));
            Assert.False(EnumExtension.CompostoPorCombinacoes(Comando.Traf));
        }
    }
}
