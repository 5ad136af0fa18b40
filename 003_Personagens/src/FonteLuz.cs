/*
 * Holds the settings of one light source: a position, the start and end shadow colours, a sampler
 * state, and three tuning values. Template is a shared default instance from which other light
 * sources can be started.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zalvovo.TrafMinimal
{
    public class FonteLuz
    {
        public bool DeForaParaDentro { get; set; }
        public float PixelsAfunilamento { get; set; }
        public float FatorProjecao { get; set; }
        public Vector2 Posicao { get; set; }
        public Color CorSombraInicial { get; set; }
        public Color CorSombraFinal { get; set; }
        public SamplerState SamplerState { get; set; }

        /// <summary>
        /// Template is one static, mutable instance, so changing its properties changes them for
        /// every later reader. Both shadow colours start as black with alpha 200 out of 255, and
        /// sampling uses point filtering with clamping.
        /// </summary>
        public static FonteLuz Template = new FonteLuz()
        {
            DeForaParaDentro = false,
            PixelsAfunilamento = 0,
            FatorProjecao = 1f,
            Posicao = new Vector2(418f, 1050f),
            CorSombraInicial = new Color(0, 0, 0, 200),
            CorSombraFinal = new Color(0, 0, 0, 200),
            SamplerState = SamplerState.PointClamp,
        };
    }
}
