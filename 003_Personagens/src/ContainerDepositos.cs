/*
 * Loads and holds, per character or stage id, the game's sprite sheets, animations, 8-bit
 * palettes, step sequences and voice lines, plus one shared set of sound effects. Initialize must
 * run first: it fetches the resource manager and builds each kind of deposit in a fixed order,
 * because animations are wired to the sprite sheets already stored under the same id. The public
 * lookups never return null for an unknown id; they hand back a new empty deposit instead.
 * UnloadContent does nothing.
 */
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.Engine.ManuseioAnimacao.Paletas;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;
using Zalvovo.Engine.ManuseioEntrada;
using Zalvovo.Engine.ManuseioEntrada.ExecucaoSequencias;
using Zalvovo.Engine.Recursos;
using Zalvovo.TrafMinimal.Som;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Zalvovo.TrafMinimal
{
    public class ContainerDepositos : IServico
    {
        /// <summary>
        /// Keyed by the same ids as the animation deposits; ConstruirDepositosAnimacoes looks up
        /// each animation id here, so every animation id needs a matching sprite sheet entry.
        /// </summary>
        private readonly Dictionary<string, DepositoSpriteSheets> depositosSpriteSheetsPorId = new Dictionary<string, DepositoSpriteSheets>();

        private readonly Dictionary<string, DepositoAnimacoes> depositosAnimacoesPorId = new Dictionary<string, DepositoAnimacoes>();

        private readonly Dictionary<string, DepositoPaletas8Bits> depositosPaletas8BitsPorId = new Dictionary<string, DepositoPaletas8Bits>();

        private readonly Dictionary<string, DepositoSequencias> depositosSequenciasPassosPorId = new Dictionary<string, DepositoSequencias>();

        private readonly Dictionary<string, DepositoFalas> depositosFalasPorId = new Dictionary<string, DepositoFalas>();

        /// <summary>
        /// Fetched in Initialize; every Construir method uses it, so they can only run after that
        /// assignment.
        /// </summary>
        private GerenciadorRecursos gerenciadorRecursos;

        /// <summary>
        /// Returns the stored deposit, or a fresh empty one when the id was never loaded; the empty
        /// one is not stored, so each miss yields a new instance and changes to it are lost.
        /// </summary>
        public DepositoSpriteSheets SpriteSheets(string id)
        {
            DepositoSpriteSheets deposito;
            if (!depositosSpriteSheetsPorId.TryGetValue(id, out deposito))
            {
                return new DepositoSpriteSheets();
            }
            return deposito;
        }

        public DepositoAnimacoes Animacoes(string id)
        {
            DepositoAnimacoes deposito;
            if (!depositosAnimacoesPorId.TryGetValue(id, out deposito))
            {
                return new DepositoAnimacoes();
            }
            return deposito;
        }

        public DepositoPaletas8Bits Paletas8Bits(string id)
        {
            DepositoPaletas8Bits deposito;
            if (!depositosPaletas8BitsPorId.TryGetValue(id, out deposito))
            {
                return new DepositoPaletas8Bits(string.Empty, string.Empty);
            }
            return deposito;
        }

        public DepositoSequencias SequenciasPassos(string id)
        {
            DepositoSequencias deposito;
            if (!depositosSequenciasPassosPorId.TryGetValue(id, out deposito))
            {
                // A miss gets a deposit over an empty dictionary rather than null.
                return new DepositoSequencias(new Dictionary<string, Sequencia>());
            }
            return deposito;
        }

        public DepositoFalas Falas(string id)
        {
            DepositoFalas deposito;
            if (!depositosFalasPorId.TryGetValue(id, out deposito))
            {
                return new DepositoFalas(new Dictionary<string, Fala>());
            }
            return deposito;
        }

        /// <summary>
        /// Null until Initialize has run ConstruirDepositoSons; the setter is private, so only that
        /// method assigns it.
        /// </summary>
        public DepositoSons DepositoSons { get; private set; }

        public void Initialize()
        {
            gerenciadorRecursos = Servicos.Get<GerenciadorRecursos>();

            // Order matters: sprite sheets must exist before animations, which index
            // depositosSpriteSheetsPorId by id; the other deposits do not depend on each other
            // here.
            ConstruirDepositosSpriteSheets();
            ConstruirDepositosAnimacoes();
            ConstruirDepositosPaletas8Bits();
            ConstruirDepositosSequenciasPassos();
            ConstruirDepositosFalas();
            ConstruirDepositoSons();

            // Called only after all six Construir steps have used the manager.
            gerenciadorRecursos.IniciarCarregamento(true);
        }


        private void ConstruirDepositosSpriteSheets()
        {
            // The {0} placeholder becomes each id, e.g. "Lucy" gives SpriteSheets/Lucy.xml.sheets
            // under DiretorioDados.
            string pathBasico = Path.Combine(Diretorio.DiretorioDados, @"SpriteSheets\{0}.xml.sheets");

            var ids = new[]
            {
                "Efeitos",
                "Lucy", "Lourenco", "Cristiano", //personagens
                "SalaBolo", "Coreto", "Estacionamento", "Boate", //cenarios
                "Interface"
            };

            var pathsArquivosSpriteSheet = ids.Select(id => new { id, path = string.Format(pathBasico, id) });
            // Dictionary.Add throws on a repeated id, so each id in the list must be unique.
            foreach (var characterIdAndXml in pathsArquivosSpriteSheet)
            {
                depositosSpriteSheetsPorId.Add(characterIdAndXml.id, ProcessadorXmlDepositoSpriteSheets.Carregar(characterIdAndXml.path));
            }

            // Content is loaded in a second pass, only after every XML file has been parsed.
            foreach (DepositoSpriteSheets deposito in depositosSpriteSheetsPorId.Values)
            {
                deposito.LoadContent(gerenciadorRecursos);
            }
        }

        private void ConstruirDepositosAnimacoes()
        {
            string pathBasico = Path.Combine(Diretorio.DiretorioDados, @"Animacoes\{0}.xml.animacoes");

            var ids = new[]
            {
                "Efeitos",
                "Lucy", "Lourenco", "Cristiano", //personagens
                "SalaBolo", "Coreto", "Estacionamento", "Boate", //cenarios
                "Interface"
            };

            var pathsArquivosAnimacao = ids.Select(id => new { id, path = string.Format(pathBasico, id) });
            foreach (var characterIdAndXml in pathsArquivosAnimacao)
            {
                depositosAnimacoesPorId.Add(characterIdAndXml.id, ProcessadorXmlDepositoAnimacoes.Carregar(characterIdAndXml.path));
            }

            // The indexer throws KeyNotFoundException if an animation id has no sprite sheet; the
            // two id lists are identical, so each lookup succeeds.
            foreach (KeyValuePair<string, DepositoAnimacoes> keyValorAnimacao in depositosAnimacoesPorId)
            {
                string id = keyValorAnimacao.Key;
                DepositoAnimacoes deposito = keyValorAnimacao.Value;
                deposito.SetContent(depositosSpriteSheetsPorId[id]);
            }
        }

        private void ConstruirDepositosPaletas8Bits()
        {
            // No extension is appended here: the id is used as the file name directly under
            // DiretorioPaletas. "LucyB" has a palette and sequences but no sprite sheet or
            // animation entry of its own.
            string pathPaletasOriginais = Path.Combine(Diretorio.DiretorioPaletas, "{0}");
            var ids = new[]
            {
                "Lucy", "LucyB",
                "Lourenco", "Cristiano"
            };

            var pathsArquivosPaletas8BitsOriginais = ids.Select(id => new { id, path = string.Format(pathPaletasOriginais, id) });
            foreach (var idEPath in pathsArquivosPaletas8BitsOriginais)
            {
                // The second constructor argument is always empty here.
                depositosPaletas8BitsPorId.Add(idEPath.id, new DepositoPaletas8Bits(idEPath.path, string.Empty));
            }

            foreach (DepositoPaletas8Bits deposito in depositosPaletas8BitsPorId.Values)
            {
                // LoadContent runs before SetContent for each palette deposit, both with the same
                // resource manager.
                deposito.LoadContent(gerenciadorRecursos);
                deposito.SetContent(gerenciadorRecursos);
            }
        }

        private void ConstruirDepositosSequenciasPassos()
        {
            string pathBasico = Path.Combine(Diretorio.DiretorioDados, @"Sequencias\{0}.xml.sequencias");
            var ids = new[]
            {
                "Lucy", "LucyB",
                "Lourenco", "Cristiano"
            };

            var pathsArquivosSequenciasPassos = ids.Select(id => new { id, path = string.Format(pathBasico, id) });
            foreach (var idEPath in pathsArquivosSequenciasPassos)
            {
                // Sequences are only parsed; unlike the sprite sheet, animation and palette
                // deposits, no content step follows.
                depositosSequenciasPassosPorId.Add(idEPath.id, ProcessadorXmlDepositoSequencias.Carregar(idEPath.path));
            }
        }


        private void ConstruirDepositosFalas()
        {
            string pathBasico = Path.Combine(Diretorio.DiretorioFalas, @"{0}");
            var ids = new[]
            {
                "Lucy", "Lourenco", "Cristiano"
            };

            var pathsEntries = ids.Select(id => new { id, path = string.Format(pathBasico, id) });
            foreach (var characterIdAndPath in pathsEntries)
            {
                var falasPorId = new Dictionary<string, Fala>();

                // Each id names a folder under DiretorioFalas; Directory.GetFiles throws if the
                // folder is missing, and only .ogg files directly inside it are taken.
                string[] audioPaths = Directory.GetFiles(characterIdAndPath.path, "*.ogg", SearchOption.TopDirectoryOnly);
                for (int i = 0; i < audioPaths.Length; i++)
                {
                    // The file name without extension becomes the line's key, e.g. Vitoria.ogg is
                    // stored under "Vitoria".
                    string nomeArquivoFala = Path.GetFileNameWithoutExtension(audioPaths[i]);
                    falasPorId.Add(nomeArquivoFala, new Fala(nomeArquivoFala, gerenciadorRecursos.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(audioPaths[i])));
                }

                depositosFalasPorId.Add(characterIdAndPath.id, new DepositoFalas(falasPorId));
            }
        }

        private void ConstruirDepositoSons()
        {
            var sons = new Dictionary<string, Microsoft.Xna.Framework.Audio.SoundEffect>();

            // Every .ogg at the top of DiretorioEfeitosSons is loaded and keyed by its file name
            // without extension.
            string[] audioPaths = Directory.GetFiles(Diretorio.DiretorioEfeitosSons, "*.ogg", SearchOption.TopDirectoryOnly);
            for (int i = 0; i < audioPaths.Length; i++)
            {
                string nomeArquivoSom = Path.GetFileNameWithoutExtension(audioPaths[i]);
                sons.Add(nomeArquivoSom, gerenciadorRecursos.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(audioPaths[i]));
            }

            DepositoSons = new DepositoSons(sons);
        }
        public void UnloadContent()
        {
            //NADA
        }
    }
}
