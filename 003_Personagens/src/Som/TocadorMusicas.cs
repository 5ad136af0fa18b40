/*
 * Music service. Initialize loads four tracks in a fixed order, and each track's list position is
 * the index Tocar takes. Tocar stops and disposes the previous instance before creating a new one,
 * so only one track plays at a time. Pausar pauses that current instance.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Zalvovo.Engine;
using Zalvovo.Engine.Recursos;

namespace Zalvovo.TrafMinimal.Som
{
    public class TocadorMusicas : IServico
    {
        /// <summary>
        /// Index 0 to 3, in the order Initialize adds them.
        /// </summary>
        private readonly List<SoundEffect> musicas = new List<SoundEffect>();

        private GerenciadorRecursos gerenciadorRecursos;
        /// <summary>
        /// The only instance playing. It is replaced on each call to Tocar that gets past the
        /// settings check.
        /// </summary>
        private SoundEffectInstance musicaAtual;

        public void Initialize()
        {
            // Must run before Tocar, which indexes this list.
            gerenciadorRecursos = Servicos.Get<GerenciadorRecursos>();
            musicas.Add(gerenciadorRecursos.Load<SoundEffect>("Conteudo\\Musicas\\Entrai-vos_modif.ogg"));
            musicas.Add(gerenciadorRecursos.Load<SoundEffect>("Conteudo\\Musicas\\Cactus_Final.ogg"));
            musicas.Add(gerenciadorRecursos.Load<SoundEffect>("Conteudo\\Musicas\\ARCANJO_9.ogg"));
            musicas.Add(gerenciadorRecursos.Load<SoundEffect>("Conteudo\\Musicas\\Olhar Intenso - Dance Remix_loop.ogg"));
        }

        public void Tocar(int indiceMusica, float volume, bool loop = true)
        {
            // When music is disabled it returns before the stop below, so any track already
            // playing keeps playing.
            if (!Configuracoes.MusicaHabilitada)
                return;
            // The volume argument is overridden for indices 0 to 2, and only index 3 uses the
            // caller's value. For example, Tocar(2, 1f) plays at 0.35.
            if (indiceMusica == 0)
                volume = 0.75f;
            else if (indiceMusica == 1)
                volume = 0.75f;
            else if (indiceMusica == 2)
                volume = 0.35f;
            if (musicaAtual != null)
            {
                // Stopped and disposed first, so the old instance's resources are released before
                // the new one is created.
                musicaAtual.Stop();
                musicaAtual.Dispose();
            }
            // An index outside 0 to 3 throws ArgumentOutOfRangeException.
            musicaAtual = musicas[indiceMusica].CreateInstance();
            musicaAtual.Volume = volume;
            musicaAtual.IsLooped = loop;
            musicaAtual.Play();
        }

        public void Pausar()
        {
            // Nothing is paused before the first track has started.
            if (musicaAtual == null)
                return;
            musicaAtual.Pause();
        }

        public void UnloadContent()
        {
        }
    }
}
