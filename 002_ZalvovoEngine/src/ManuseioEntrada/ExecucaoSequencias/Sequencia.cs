/*
 * Decides whether a move was input. Every frame condition must hold first. Then a backtracking
 * search must find, for each step in order, one buffered event per command inside that step's
 * frame window, with no forbidden press in between, and the last step must be recent. FoiExecutada
 * checks the conditions and picks start events; ComandosForamExecutados recurses over commands and
 * steps; the static helpers read the buffer and swap Frente and Tras when mirrored.
 */
using System;
using System.Collections.Generic;
using Zalvovo.Engine.ManuseioEntrada.Controles;

namespace Zalvovo.Engine.ManuseioEntrada.ExecucaoSequencias
{
    /// <summary>
    /// Uma sequência de comandos (um golpe): passos em ordem, cada um na sua janela de frames, e condições no frame atual.
    /// </summary>
    public class Sequencia
    {
        public string Id { get; internal set; }

        public IList<Passo> Passos { get; internal set; }

        public IList<Condicao> Condicoes { get; internal set; }

        public bool ConsideraLadoHorizontal { get; internal set; }

        public int FramesParaEsperar { get; internal set; }

        public bool FoiExecutada(BufferComandosExecutados bufferComandosExecutados, long frameAtual, bool inverterDirecionalHorizontal)
        {
            // Mirroring applies only if this sequence cares about the horizontal side and the
            // caller also asks for it.
            bool inverter = ConsideraLadoHorizontal && inverterDirecionalHorizontal;

            foreach (Condicao condicao in Condicoes)
            {
                // Each condition looks back condicao.Frame frames; at frame 100 with Frame 3 it
                // checks whether the command was held at frame 97.
                bool estaPressionado = EstaPressionado(bufferComandosExecutados, Orientar(condicao.Comando, inverter), frameAtual - condicao.Frame);
                if (estaPressionado != (condicao.Tipo == TipoCondicao.EstaPressionado))
                    return false;
            }

            if (Passos.Count == 0)
                return true;

            IList<ComandoExecutado> comandos = bufferComandosExecutados.Todos;
            foreach (Comando comando in Passos[0].Comandos)
            {
                // Every matching event of every first-step command is tried as the reference
                // frame, so the first step's window is measured from one of its own events, which
                // has 0 elapsed frames.
                foreach (long frameInicio in FramesEventos(comandos, Orientar(comando, inverter), Passos[0].Tipo))
                {
                    if (ComandosForamExecutados(comandos, 0, 0, frameInicio, long.MinValue, frameAtual, inverter))
                        return true;
                }
            }

            return false;
        }

        // frameReferencia: frame do passo anterior (no primeiro passo, o primeiro evento dele); framePasso: o evento mais recente já escolhido no passo.
        private bool ComandosForamExecutados(IList<ComandoExecutado> comandos, int indicePasso, int indiceComando, long frameReferencia, long framePasso, long frameAtual, bool inverter)
        {
            Passo passo = Passos[indicePasso];
            if (indiceComando == passo.Comandos.Length)
            {
                // The first step has no previous step, so forbidden commands are checked only from
                // the second step on.
                if (indicePasso > 0 && ComandoProibidoNoCaminho(comandos, passo, frameReferencia, framePasso, inverter))
                    return false;
                // The last event must be recent: with frameAtual 100 and FramesParaEsperar 2 it
                // must fall on frame 98 or later.
                if (indicePasso == Passos.Count - 1)
                    return framePasso >= frameAtual - FramesParaEsperar;
                // The next step's window counts from this step's latest chosen event.
                return ComandosForamExecutados(comandos, indicePasso + 1, 0, framePasso, long.MinValue, frameAtual, inverter);
            }

            foreach (long frame in FramesEventos(comandos, Orientar(passo.Comandos[indiceComando], inverter), passo.Tipo))
            {
                long decorridos = frame - frameReferencia;
                // Elapsed frames must lie in the inclusive window; if the rest of the search fails
                // with this event, the loop backtracks to the next one.
                if (decorridos >= passo.MinimoFramesDecorridos && decorridos <= passo.MaximoFramesDecorridos &&
                    ComandosForamExecutados(comandos, indicePasso, indiceComando + 1, frameReferencia, Math.Max(framePasso, frame), frameAtual, inverter))
                    return true;
            }

            return false;
        }

        private bool ComandoProibidoNoCaminho(IList<ComandoExecutado> comandos, Passo passo, long frameInicio, long frameFim, bool inverter)
        {
            foreach (Comando proibido in passo.ComandosProibidosNoCaminho)
            {
                Comando comandoProibido = Orientar(proibido, inverter);
                foreach (ComandoExecutado comandoExecutado in comandos)
                {
                    // Both bounds are exclusive, so a forbidden press on the reference frame or on
                    // the step's own frame does not block the sequence.
                    if (comandoExecutado.Comando == comandoProibido && comandoExecutado.FramePressionado > frameInicio && comandoExecutado.FramePressionado < frameFim)
                        return true;
                }
            }

            return false;
        }

        private static IEnumerable<long> FramesEventos(IList<ComandoExecutado> comandos, Comando comando, TipoPasso tipo)
        {
            foreach (ComandoExecutado comandoExecutado in comandos)
            {
                if (comandoExecutado.Comando != comando)
                    continue;
                // Still-held commands have no release frame yet, so a release step never matches
                // them.
                if (tipo == TipoPasso.Pressionar)
                    yield return comandoExecutado.FramePressionado;
                else if (!comandoExecutado.AindaPressionado)
                    yield return comandoExecutado.FrameLiberado;
            }
        }

        private static bool EstaPressionado(BufferComandosExecutados bufferComandosExecutados, Comando comando, long frame)
        {
            foreach (ComandoExecutado comandoExecutado in bufferComandosExecutados.AindaPressionados)
            {
                if (comandoExecutado.Comando == comando && comandoExecutado.FramePressionado <= frame)
                    return true;
            }

            foreach (ComandoExecutado comandoExecutado in bufferComandosExecutados.Todos)
            {
                // A released command counts from its press up to the frame before its release;
                // pressed at 10 and released at 15, it is held on frames 10 to 14.
                if (comandoExecutado.Comando == comando && !comandoExecutado.AindaPressionado &&
                    comandoExecutado.FramePressionado <= frame && comandoExecutado.FrameLiberado > frame)
                    return true;
            }

            return false;
        }

        private static Comando Orientar(Comando comando, bool inverter)
        {
            if (!inverter)
                return comando;
            if (comando == Comando.Frente)
                return Comando.Tras;
            if (comando == Comando.Tras)
                return Comando.Frente;
            return comando;
        }
    }
}
