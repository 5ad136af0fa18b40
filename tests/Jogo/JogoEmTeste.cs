using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal;
using Zalvovo.TrafMinimal.Telas;

[assembly: TestCollectionOrderer("Zalvovo.Tests.Jogo.OrdemColecoes", "Zalvovo.Tests")]

namespace Zalvovo.Tests.Jogo
{
    /// <summary>
    /// Testes que abrem o jogo de verdade ficam nesta coleção; ela roda por último, depois dos testes que usam os
    /// estáticos (Servicos, SystemsManager) por conta própria.
    /// </summary>
    [CollectionDefinition(Nome)]
    public class ColecaoJogo
    {
        public const string Nome = "Jogo";
    }

    public class OrdemColecoes : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> colecoes)
        {
            // Key 1 sorts Jogo after every other collection. ThenBy by name keeps the order of the
            // others fixed between runs.
            return colecoes.OrderBy(c => c.DisplayName == ColecaoJogo.Nome ? 1 : 0).ThenBy(c => c.DisplayName);
        }
    }

    /// <summary>
    /// O jogo (TrajesFataisMinimal) rodando no seu próprio laço, numa thread sua, com a pasta de saída como pasta de
    /// trabalho, sob o Xvfb; as teclas chegam pelo xdotool, como as de um jogador.
    /// </summary>
    internal static class JogoEmTeste
    {
        /// <summary>
        /// Filled from the test thread and emptied by Executor on the game thread in every Update.
        /// </summary>
        private static readonly ConcurrentQueue<Action> fila = new ConcurrentQueue<Action>();
        private static TrajesFataisMinimal jogo;
        private static Exception erroDoJogo;
        private static long frames;

        [DllImport("libc")]
        private static extern int setenv(string nome, string valor, int substituir);

        private class Executor : GameComponent
        {
            public Executor(Game jogo) : base(jogo) { }

            public override void Update(GameTime gameTime)
            {
                // Counted before the queued actions run. The test thread reads it through
                // Interlocked.Read.
                Interlocked.Increment(ref frames);
                Action acao;
                while (fila.TryDequeue(out acao)) acao();
            }
        }

        public static long Frames
        {
            get { return Interlocked.Read(ref frames); }
        }

        /// <summary>Executa a ação na thread do jogo, entre um frame e o seguinte.</summary>
        public static T Executar<T>(Func<TrajesFataisMinimal, T> acao)
        {
            Iniciar();
            T resultado = default(T);
            Exception erro = null;
            using (var feito = new ManualResetEventSlim())
            {
                fila.Enqueue(() =>
                {
                    try { resultado = acao(jogo); }
                    catch (Exception e) { erro = e; }
                    finally { feito.Set(); }
                });
                // Waits in 100 ms slices so that a crash on the game thread is rethrown instead of
                // blocking forever.
                while (!feito.Wait(100))
                {
                    if (erroDoJogo != null) ExceptionDispatchInfo.Capture(erroDoJogo).Throw();
                }
            }
            // The action's exception is rethrown on the test thread with its original stack trace.
            if (erro != null) ExceptionDispatchInfo.Capture(erro).Throw();
            return resultado;
        }

        public static void Executar(Action<TrajesFataisMinimal> acao)
        {
            Executar(j => { acao(j); return true; });
        }

        /// <summary>Deixa o jogo correr até a condição valer (testada a cada frame), ou falha após maximoFrames.</summary>
        public static void EsperarAte(Func<TrajesFataisMinimal, bool> condicao, int maximoFrames = 600, string descricao = "condição")
        {
            // The limit counts from the frame at which the wait starts. Called at frame 1000 with
            // 30, it fails once Frames passes 1030.
            long limite = Executar(j => Frames) + maximoFrames;
            while (!Executar(condicao))
            {
                if (Frames > limite) throw new XunitException("O jogo não chegou a: " + descricao);
            }
        }

        /// <summary>
        /// Escolhe os personagens (índices de FabricaPersonagens) na TelaSelecao, como os jogadores ao confirmar, e
        /// espera a TelaLuta chegar à luta propriamente dita.
        /// </summary>
        public static TelaLuta IniciarLuta(int indicePersonagemUm, int indicePersonagemDois)
        {
            Executar(j =>
            {
                SystemsManager.Get<GerenciadorTelas>().TrocarTela("TelaSelecao");
                var telaSelecao = Servicos.Get<TelaSelecao>();
                telaSelecao.SelecaoPersonagemEsquerda.IndicePersonagemSelecionado = indicePersonagemUm;
                telaSelecao.SelecaoPersonagemDireita.IndicePersonagemSelecionado = indicePersonagemDois;
                telaSelecao.SelecaoPersonagemEsquerda.Selecionado = true;
                telaSelecao.SelecaoPersonagemDireita.Selecionado = true;
            });
            EsperarAte(j => Servicos.Get<TelaLuta>().Estado == EstadoLuta.Luta
                            && SystemsManager.Get<GerenciadorTelas>().TelaAtual is TelaLuta, 3000, "a luta");
            return Executar(j => Servicos.Get<TelaLuta>());
        }

        public static void EsperarFrames(int quantidade)
        {
            long alvo = Executar(j => Frames) + quantidade;
            // Spins with one round trip to the game thread per check.
            while (Executar(j => Frames) < alvo) { }
        }

        /// <summary>Pressiona as teclas juntas (nomes do xdotool: space, Return, Left, a...) por alguns frames e solta.</summary>
        public static void Pressionar(int framesSegurando, params string[] teclas)
        {
            Iniciar();
            Xdotool("keydown " + string.Join(" ", teclas));
            EsperarFrames(framesSegurando);
            Xdotool("keyup " + string.Join(" ", teclas));
            // Two more frames so the release is seen before the next input.
            EsperarFrames(2);
        }

        public static void Pressionar(params string[] teclas)
        {
            Pressionar(3, teclas);
        }

        public static void Xdotool(string argumentos)
        {
            using (var processo = Process.Start(new ProcessStartInfo("xdotool", argumentos) { UseShellExecute = false }))
            {
                processo.WaitForExit();
            }
        }

        private static void Iniciar()
        {
            // The game starts once per process; every later call reuses it.
            if (jogo != null) return;

            // Passing 0 keeps a value that is already set in the environment.
            setenv("ALSOFT_DRIVERS", "null", 0); // Xvfb não tem placa de som: a saída nula do OpenAL Soft
            // Relative content paths resolve from the output folder.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            using (var pronto = new ManualResetEventSlim())
            {
                var thread = new Thread(() =>
                {
                    try
                    {
                        jogo = new TrajesFataisMinimal();
                        // Without this, the game would sleep between frames while its window is
                        // inactive.
                        jogo.InactiveSleepTime = TimeSpan.Zero;
                        jogo.Components.Add(new Executor(jogo));
                        // Queued rather than set directly, so Iniciar returns only after the first
                        // Update has run.
                        fila.Enqueue(() => pronto.Set());
                        jogo.Run();
                    }
                    catch (Exception e)
                    {
                        // Also releases the wait below, so a failed start is rethrown instead of
                        // hanging.
                        erroDoJogo = e;
                        pronto.Set();
                    }
                }) { IsBackground = true };
                thread.Start();
                pronto.Wait();
            }
            if (erroDoJogo != null) ExceptionDispatchInfo.Capture(erroDoJogo).Throw();

            // Sem gerenciador de janelas, o teclado vai para a janela com o foco.
            Xdotool("search --sync --pid " + Environment.ProcessId + " windowfocus --sync");
        }
    }
}
