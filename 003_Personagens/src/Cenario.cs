/*
 * Abstract base for fight stages: each subclass supplies fixed pixel dimensions, the X limits of
 * the left and right walls, the floor height and its light sources, and passes a name to Entidade.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal
{
    public abstract class Cenario : Entidade
    {
        #region Propriedades
        public abstract int Largura { get; }
        public abstract int Altura { get; }
        public abstract int XParedeEsquerda { get; }
        public abstract int XParedeDireita { get; }
        public abstract int AlturaChao { get; }
        public abstract List<FonteLuz> FontesLuz { get; }
        #endregion

        protected Cenario(string nome) : base(nome) { }
    }
}
