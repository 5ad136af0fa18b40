/*
 * Reads player one's state and action repositories by invoking non-public loader methods of
 * Entidade through reflection. It cross-checks the two repositories for ids that point at nothing.
 * It also types input sequences as xdotool key events on the player one keys, waiting frames
 * between steps. Tecla swaps the left and right keys when the sequence depends on the side and the
 * character faces left.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Zalvovo.Engine.ManuseioEntrada.Controles;
using Zalvovo.Engine.ManuseioEntrada.ExecucaoSequencias;
using Zalvovo.TrafMinimal;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.Tests.Jogo
{
    /// <summary>
    /// O personagem do jogador um numa luta: os seus depósitos de estados e ações, e as sequências digitadas com as
    /// teclas do jogador um (Configuracoes.xml: W S A D, F).
    /// </summary>
    internal static class PersonagemEmTeste
    {
        public static Dictionary<string, Estado> Estados(Personagem personagem)
        {
            // The loader is invoked again on every call. A duplicate state id would make
            // ToDictionary throw.
            return ((DepositoEstados)Invocar(personagem, "CarregarDepositoEstados")).Estados.ToDictionary(e => e.Id);
        }

        public static Dictionary<string, Acao> Acoes(Personagem personagem)
        {
            return ((DepositoAcoes)Invocar(personagem, "CarregarDepositoAcoes")).Acoes.ToDictionary(a => a.Id);
        }

        /// <summary>Ids que um estado lista e não são ações, e estados que uma ação nomeia e não existem.</summary>
        public static List<string> IdsQueFaltam(Personagem personagem)
        {
            var estados = Estados(personagem);
            var acoes = Acoes(personagem);
            var faltam = new List<string>();
            foreach (var estado in estados.Values)
            {
                // Each id a state offers as a next action but that has no action of that id
                // becomes one message.
                faltam.AddRange(estado.IdsProximasAcoesPossiveis.Where(id => !acoes.ContainsKey(id))
                                      .Select(id => "ação " + id + " (listada por " + estado.Id + ")"));
            }
            // Actions with a null IdEstado are left out of this check.
            faltam.AddRange(acoes.Values.Where(a => a.IdEstado != null && !estados.ContainsKey(a.IdEstado))
                                 .Select(a => "estado " + a.IdEstado + " (da ação " + a.Id + ")"));
            return faltam;
        }

        public static void Digitar(Sequencia sequencia, bool viradoParaDireita)
        {
            bool inverter = sequencia.ConsideraLadoHorizontal && !viradoParaDireita;
            // A null Condicoes list counts as empty. EstaPressionado conditions are held down for
            // two frames before the first step.
            var segurados = (sequencia.Condicoes ?? new List<Condicao>())
                .Where(c => c.Tipo == TipoCondicao.EstaPressionado)
                .Select(c => Tecla(c.Comando, inverter)).ToList();
            if (segurados.Count > 0)
            {
                JogoEmTeste.Xdotool("keydown " + string.Join(" ", segurados));
                JogoEmTeste.EsperarFrames(2);
            }

            for (int i = 0; i < sequencia.Passos.Count; i++)
            {
                Passo passo = sequencia.Passos[i];
                string teclas = string.Join(" ", passo.Comandos.Select(c => Tecla(c, inverter)));
                // Each press below already uses 2 frames plus 1 for its release, hence the 3
                // subtracted. For example, MinimoFramesDecorridos 10 waits 7 frames, and 2 waits
                // 0.
                if (i > 0) JogoEmTeste.EsperarFrames(System.Math.Max(0, passo.MinimoFramesDecorridos - 3));
                if (passo.Tipo == TipoPasso.Soltar)
                {
                    JogoEmTeste.Xdotool("keyup " + teclas);
                    JogoEmTeste.EsperarFrames(1);
                    continue;
                }

                // Sent from inside Executar, so all keys of the step arrive in the same frame.
                JogoEmTeste.Executar(j => JogoEmTeste.Xdotool("keydown " + teclas));
                JogoEmTeste.EsperarFrames(2);
                // A press stays held if a later Soltar step releases one of its keys. The last
                // step is never released here; callers send the keyup.
                bool seraSolto = sequencia.Passos.Skip(i + 1).Any(p => p.Tipo == TipoPasso.Soltar && p.Comandos.Intersect(passo.Comandos).Any());
                if (!seraSolto && i < sequencia.Passos.Count - 1)
                {
                    JogoEmTeste.Xdotool("keyup " + teclas);
                    JogoEmTeste.EsperarFrames(1);
                }
            }
        }

        private static string Tecla(Comando comando, bool inverterHorizontal)
        {
            switch (comando)
            {
                case Comando.Cima: return "w";
                case Comando.Baixo: return "s";
                case Comando.Tras: return inverterHorizontal ? "d" : "a";
                case Comando.Frente: return inverterHorizontal ? "a" : "d";
                case Comando.Traf: return "f";
                case Comando.Select: return "z";
                // Start and any other unlisted command map to x.
                default: return "x";
            }
        }

        private static object Invocar(Personagem personagem, string metodo)
        {
            // Looks up a non-public instance method of Entidade. If it is not found, GetMethod
            // returns null and the call fails.
            return typeof(Entidade).GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic)
                                   .Invoke(personagem, null);
        }
    }
}
