/*
 * Concrete stage built from fixed values: a 1280 by 768 area, walls at X 49 and 1230, the floor at
 * Y 720, and a single light source whose shadow fades from alpha 120 to alpha 20.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Cenarios
{
    public class Coreto : Cenario
    {
        #region Propriedades
        public override int Largura => 1280;
        public override int Altura => 768;
        public override int XParedeEsquerda => 49;
        public override int XParedeDireita => 1230;
        public override int AlturaChao => 720;
        /// <summary>
        /// The list is created once per instance, and FontesLuz returns this same list every time,
        /// so any change made through it persists for the stage.
        /// </summary>
        private readonly List<FonteLuz> fontesLuz = new List<FonteLuz>()
        {
            new FonteLuz()
            {
                Posicao = new Vector2(800, 1412),
                CorSombraInicial = new Color(0, 0, 0, 120),
                CorSombraFinal = new Color(0, 0, 0, 20),
                FatorProjecao = 0.5f,
                DeForaParaDentro = false,
                SamplerState = SamplerState.PointClamp
            }
        };
        public override List<FonteLuz> FontesLuz => fontesLuz;
        #endregion

        public Coreto() : base("Coreto") { }
    }
}
