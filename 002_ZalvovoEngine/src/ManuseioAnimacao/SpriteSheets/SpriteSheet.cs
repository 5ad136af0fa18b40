/*
 * Holds an image path plus the cells cut from it, indexed by id within this sheet. CriarCelula
 * ties each new cell to this sheet and rejects a repeated id, and ObterCelula returns null when
 * the id is absent.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zalvovo.Engine.ManuseioAnimacao.SpriteSheets
{
    /// <summary>
    /// Imagem com as células recortadas dela; a textura é carregada por DepositoSpriteSheets.LoadContent.
    /// </summary>
    public class SpriteSheet
    {
        private readonly Dictionary<string, Celula> celulasPorId = new Dictionary<string, Celula>();

        public string Id { get; private set; }

        public string CaminhoImagem { get; private set; }

        public Texture2D Textura { get; internal set; }

        public ICollection<Celula> Celulas
        {
            get { return celulasPorId.Values; }
        }

        public SpriteSheet(string id, string caminhoImagem)
        {
            Id = id;
            CaminhoImagem = caminhoImagem;
        }

        public Celula CriarCelula(string id, Rectangle superficie, Vector2 origemPadrao)
        {
            // Ids only need to be unique within one sheet; the same cell id may appear in another
            // sheet.
            if (celulasPorId.ContainsKey(id))
            {
                throw new IdDuplicadoException("Já existe uma célula com o id '" + id + "' na sprite sheet '" + Id + "'.");
            }

            // Passing this lets a cell reach its sheet, for example to build a ReferenciaCelula.
            var celula = new Celula(id, superficie, origemPadrao, this);
            celulasPorId.Add(id, celula);

            return celula;
        }

        public Celula ObterCelula(string idCelula)
        {
            Celula celula;
            celulasPorId.TryGetValue(idCelula, out celula);

            return celula;
        }
    }
}
