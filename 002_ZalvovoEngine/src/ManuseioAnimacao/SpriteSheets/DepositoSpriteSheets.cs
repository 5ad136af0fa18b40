/*
 * Keeps sprite sheets by id, returns null for an unknown id, and rejects a second sheet with the
 * same id through IdDuplicadoException. LoadContent then fills each stored sheet's Textura from
 * its image path through GerenciadorRecursos.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine.Recursos;

namespace Zalvovo.Engine.ManuseioAnimacao.SpriteSheets
{
    /// <summary>
    /// Sprite sheets guardadas por seus identificadores.
    /// </summary>
    public class DepositoSpriteSheets
    {
        private readonly Dictionary<string, SpriteSheet> spriteSheetsPorId = new Dictionary<string, SpriteSheet>();

        public ICollection<SpriteSheet> SpriteSheets
        {
            get { return spriteSheetsPorId.Values; }
        }

        public SpriteSheet ObterSpriteSheet(string idSpriteSheet)
        {
            SpriteSheet spriteSheet;
            spriteSheetsPorId.TryGetValue(idSpriteSheet, out spriteSheet);

            return spriteSheet;
        }

        public void AdicionarSpriteSheet(SpriteSheet spriteSheet)
        {
            // Checking first gives a message that names the id, instead of the dictionary's own
            // ArgumentException.
            if (spriteSheetsPorId.ContainsKey(spriteSheet.Id))
            {
                throw new IdDuplicadoException("Já existe uma sprite sheet com o id '" + spriteSheet.Id + "'.");
            }

            spriteSheetsPorId.Add(spriteSheet.Id, spriteSheet);
        }

        /// <summary>
        /// Carrega a textura de cada sprite sheet a partir do seu arquivo de imagem.
        /// </summary>
        public void LoadContent(GerenciadorRecursos gerenciadorRecursos)
        {
            // Sheets added after this call keep a null Textura until LoadContent runs again.
            foreach (SpriteSheet spriteSheet in spriteSheetsPorId.Values)
            {
                spriteSheet.Textura = gerenciadorRecursos.Load<Texture2D>(spriteSheet.CaminhoImagem);
            }
        }
    }
}
