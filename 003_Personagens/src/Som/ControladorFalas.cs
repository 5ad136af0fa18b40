/*
 * Plays voice lines one at a time through a single SoundEffectInstance. A new line replaces the
 * current one when that line has stopped, or when it is still playing and the new line's priority
 * is at least as high; otherwise the request is dropped. A replaced instance is disposed before
 * the next one is created.
 */
using Microsoft.Xna.Framework.Audio;

namespace Zalvovo.TrafMinimal.Som
{
    public class ControladorFalas
    {
        private readonly DepositoFalas depositoFalas;
        private SoundEffectInstance soundEffectInstanceAtual;
        private FalaEstado falaEstadoAtual;

        public ControladorFalas(DepositoFalas depositoFalas)
        {
            this.depositoFalas = depositoFalas;
        }

        public void ReproduzirFala(FalaEstado falaEstado)
        {
            if (falaEstado == null)
            {
                return;
            }

            // The line is looked up before the checks, so even a request that gets dropped still
            // queries the depot.
            Fala fala = depositoFalas.ObterFala(falaEstado.IdFala);

            // A paused current instance matches neither branch below, so new lines are ignored
            // while it stays paused.
            if (soundEffectInstanceAtual != null)
            {
                if (soundEffectInstanceAtual.State == SoundState.Stopped)
                {
                    LimparFalaAtual();
                    Reproduzir(falaEstado, fala);
                }
                else if (soundEffectInstanceAtual.State == SoundState.Playing && falaEstadoAtual.Prioridade <= falaEstado.Prioridade)
                {
                    // Equal priority also interrupts: a line of priority 3 replaces a playing line
                    // of priority 3 but not one of 4.
                    soundEffectInstanceAtual.Pause();
                    LimparFalaAtual();
                    Reproduzir(falaEstado, fala);
                }
            }
            else
            {
                Reproduzir(falaEstado, fala);
            }
        }

        private void LimparFalaAtual()
        {
            soundEffectInstanceAtual.Dispose();
            soundEffectInstanceAtual = null;
            falaEstadoAtual = null;
        }

        private void Reproduzir(FalaEstado falaEstado, Fala falaParaReproduzir)
        {
            soundEffectInstanceAtual = falaParaReproduzir.SoundEffect.CreateInstance();
            falaEstadoAtual = falaEstado;
            soundEffectInstanceAtual.Play();
        }
    }
}
