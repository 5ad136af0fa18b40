/*
 * Spark is an entity for a one-shot visual effect drawn from the shared "Efeitos" content; it
 * starts its animation on construction and counts as alive until that animation ends.
 */
using Microsoft.Xna.Framework;

namespace Zalvovo.TrafMinimal
{
    public abstract class Spark : Entidade
    {
        /// <summary>
        /// Opacity each subclass supplies for drawing.
        /// </summary>
        public abstract byte Alpha { get; }

        public virtual bool EstaVivo
        {
            get { return !Sprite.ControladorAnimacoes.AnimacaoEncerrada; }
        }

        protected Spark(string nomeAnimacao) : base("Efeitos")
        {
            Sprite.ControladorAnimacoes.TrocarAnimacao(nomeAnimacao, false, 1);
        }
    }
}
