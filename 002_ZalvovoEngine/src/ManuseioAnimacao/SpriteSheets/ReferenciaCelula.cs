namespace Zalvovo.Engine.ManuseioAnimacao.SpriteSheets
{
    /// <summary>
    /// Referência a uma célula pelo seu id e o id da sua sprite sheet, resolvida quando as sprite sheets são carregadas.
    /// </summary>
    public class ReferenciaCelula
    {
        public string IdCelula { get; private set; }

        public string IdSpriteSheet { get; private set; }

        /// <summary>
        /// Stores both ids as given; nothing here checks that the sprite sheet or the cell exists.
        /// </summary>
        public ReferenciaCelula(string idCelula, string idSpriteSheet)
        {
            IdCelula = idCelula;
            IdSpriteSheet = idSpriteSheet;
        }
    }
}
