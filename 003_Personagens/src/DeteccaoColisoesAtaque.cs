/*
 * Carries the result of an attack collision check: the final box type, the hit area, whether any
 * collision happened, the box involved, and a list of boxes to deactivate that is created on first
 * read.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Zalvovo.TrafMinimal
{
    public struct DeteccaoColisoesAtaque
    {
        public TipoCaixaColisao TipoColisaoFinal { get; set; }

        public Rectangle AreaColisao { get; set; }

        public bool AconteceuAlgumaColisao { get; set; }

        public CaixaColisao CaixaColisao { get; set; }

        private List<CaixaColisao> caixasColisaoParaDesativar;

        public List<CaixaColisao> CaixasColisaoParaDesativar => this.caixasColisaoParaDesativar ?? (this.caixasColisaoParaDesativar = new List<CaixaColisao>());
    }
}
