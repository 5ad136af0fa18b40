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

        private static void Foto(string nome)
        {
            using (var p = System.Diagnostics.Process.Start("sh", "-c \"xwd -root -silent | convert xwd:- -crop 640x384+0+0 /tmp/" + nome + ".png\"")) p.WaitForExit();
        }

        [Fact]
        public void Fotos()
        {
            TelaLuta luta = JogoEmTeste.IniciarLuta(1, 2);
            JogoEmTeste.Executar(j => luta.PersonagemDois.Posicao = luta.PersonagemUm.Posicao + new Microsoft.Xna.Framework.Vector2(70, 0));
            JogoEmTeste.Executar(j => { luta.VitoriasUm = 1; luta.PersonagemDois.Vida = 1; });
            JogoEmTeste.EsperarFrames(10);
            JogoEmTeste.Pressionar("f");
            for (int i = 0; i < 22; i++) { JogoEmTeste.EsperarFrames(25); Foto("d_v" + i.ToString("00")); saida.WriteLine(i + " " + JogoEmTeste.Executar(j => luta.Estado + " " + luta.FramesEstado)); }
        }

        [Fact]
        public void Diag()
        {
            TelaLuta luta = JogoEmTeste.IniciarLuta(1, 2);
            JogoEmTeste.Xdotool("keydown d");
            for (int i = 0; i < 40; i++)
            {
                JogoEmTeste.Pressionar(3, "f");
                JogoEmTeste.EsperarFrames(6);
                saida.WriteLine(JogoEmTeste.Executar(j => luta.PersonagemUm.ControladorEstados.EstadoAtual.Id + " " + luta.PersonagemUm.Posicao.X + " | " + luta.PersonagemDois.ControladorEstados.EstadoAtual.Id + " " + luta.PersonagemDois.Posicao.X + " v=" + luta.PersonagemDois.Vida + " cam=" + Zalvovo.Engine.Servicos.Get<Zalvovo.Engine.Video.Camera>().Posicao));
            }
            JogoEmTeste.Xdotool("keyup d");
        }
    }
}
