/*
 * Keeps animations in a dictionary keyed by their Id, and keeps those keys in step with renames by
 * listening to each stored animation's AlterandoId event. It subscribes when an animation is added
 * and unsubscribes when that animation is replaced or removed. SetContent walks every keyframe of
 * every stored animation and resolves its cell reference against a sprite sheet deposit, so it has
 * to run after both the animations and the sheets are loaded.
 */
namespace Zalvovo.Engine.ManuseioAnimacao.Animacoes
{
    using System.Collections.Generic;
    using System.Linq;
    using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;

    public class DepositoAnimacoes
    {
        #region Propriedades

        /// <summary>
        /// Live view of the dictionary's values, so it reflects later adds and removals; changing
        /// the deposit while enumerating it throws, as with any Dictionary.
        /// </summary>
        public ICollection<Animacao> Animacoes
        {
            get { return animacoesPorId.Values; }
        }

        #endregion

        #region Campos

        /// <summary>
        /// Animações guardadas por seus identificadores.
        /// </summary>
        protected readonly IDictionary<string, Animacao> animacoesPorId = new Dictionary<string, Animacao>();

        #endregion

        #region Métodos públicos

        public Animacao ObterAnimacao(string idAnimacao)
        {
            Animacao animacao;
            // Returns null when no animation has that Id, because TryGetValue leaves the out
            // variable at its default.
            animacoesPorId.TryGetValue(idAnimacao, out animacao);

            return animacao;
        }
        
        public void SetContent(DepositoSpriteSheets depositoSpriteSheets)
        {
            // Gathers into one list the keyframes from every layer of the back, middle and front
            // planes of all animations before the loop; Cast throws InvalidCastException if any
            // keyframe is not a QuadroChaveAnimacao.
            var quadrosChave =
              (from animacao in this.Animacoes
              from quadroChave in animacao.PlanoTras.Camadas.SelectMany(camada => camada.QuadrosChave)
                                        .Concat(animacao.PlanoMeio.Camadas.SelectMany(camada => camada.QuadrosChave))
                                        .Concat(animacao.PlanoFrente.Camadas.SelectMany(camada => camada.QuadrosChave))
              select quadroChave).Cast<QuadroChaveAnimacao>().ToList();
              
            foreach (var quadroChaveAnimacao in quadrosChave)
            {
                // A keyframe with no reference, or whose sprite sheet isn't found, keeps its
                // current Celula instead of being cleared.
                if (quadroChaveAnimacao.ReferenciaCelula != null)
                {
                    SpriteSheet spriteSheet =
                        depositoSpriteSheets.ObterSpriteSheet(quadroChaveAnimacao.ReferenciaCelula.IdSpriteSheet);

                    if (spriteSheet != null)
                    {
                        quadroChaveAnimacao.Celula = spriteSheet.ObterCelula(quadroChaveAnimacao.ReferenciaCelula.IdCelula);
                    }
                }
            }
        }

        public Animacao CriarAnimacao(string idAnimacao)
        {
            var animacao = new Animacao { Id = idAnimacao };

            // Adding replaces any stored animation with the same Id, and the new animation then
            // gets one middle-plane layer, created with a null argument.
            AdicionarAnimacao(animacao);
            animacao.PlanoMeio.CriarCamada(null);

            return animacao;
        }

        public void ExcluirAnimacao(Animacao animacao)
        {
            if (animacao == null)
                return;

            // Unsubscribes only when the Id key was actually removed.
            if (animacoesPorId.Remove(animacao.Id))
                animacao.AlterandoId -= AnimacaoAlterandoId;
        }

        public void AdicionarAnimacao(Animacao animacao)
        {
            if (animacao == null)
                return;

            var animacaoAtual = ObterAnimacao(animacao.Id);
            // An animation already stored under this Id is replaced and no longer tracked, so its
            // later renames stop touching the dictionary.
            if (animacaoAtual != null)
                animacaoAtual.AlterandoId -= AnimacaoAlterandoId;

            animacao.AlterandoId += AnimacaoAlterandoId;
            animacoesPorId[animacao.Id] = animacao;
        }

        #endregion

        #region Métodos auxiliares

        private void AnimacaoAlterandoId(object sender, AlterandoIdEventArgs e)
        {
            // A rename onto an Id held by a different animation sets Cancelar and throws
            // IdDuplicadoException, leaving the dictionary unchanged; otherwise the entry moves
            // from the old key to the new one, and renaming to the same Id just removes and
            // re-adds it.
            if (ObterAnimacao(e.IdNovo) is Animacao animacao && animacao != sender)
            {
                e.Cancelar = true;
                throw new IdDuplicadoException("Já existe uma animação com o nome '" + e.IdNovo + "'.");
            }

            animacoesPorId.Remove(e.IdAnterior);
            animacoesPorId[e.IdNovo] = sender as Animacao;
        }

        #endregion
    }
}
