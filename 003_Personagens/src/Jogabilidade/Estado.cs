/*
 * Defines the base for one state in an entity's state machine. A state holds its id, its animation
 * id and its entity. At construction it builds the ids of the actions allowed next and its
 * FalaEstado list. Subclasses hook Inicializar, Update and Finalizar, and they decide which frames
 * allow a cancel.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Jogabilidade
{
    public abstract class Estado
    {
        protected string id;
        protected string idAnimacao;
        protected readonly Entidade entidade;

        public string Id
        {
            get
            {
                return id;
            }
        }

        public string IdAnimacao
        {
            get
            {
                return idAnimacao;
            }
        }

        public ICollection<string> IdsProximasAcoesPossiveis
        {
            get;
            protected set;
        }

        public IList<FalaEstado> FalasEstado { get; protected set; }

        protected Estado(string id, string idAnimacao, Entidade entidade)
        {
            this.id = id;
            this.idAnimacao = idAnimacao;
            this.entidade = entidade;

            // These are virtual calls from the base constructor. Overrides run before the derived
            // constructor body, so they must not rely on fields that constructor sets.
            IdsProximasAcoesPossiveis = GerarIdsProximasAcoesPossiveis();
            FalasEstado = GerarFalasEstado();
        }

        protected virtual ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>();
        }

        protected virtual IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>();
        }

        /// <summary>
        /// True once the animation controller's frame reaches the current animation's duration.
        /// Example: with DuracaoFrames 12, it becomes true at frame 12 and stays true after that.
        /// </summary>
        protected bool AnimacaoChegouAoFim()
        {
            var controladorAnimacoes = entidade.Sprite.ControladorAnimacoes;
            
            return controladorAnimacoes.FrameAtual >= controladorAnimacoes.AnimacaoAtual.DuracaoFrames;
        }

        public virtual void Inicializar()
        {
        }

        public virtual void Update(int frameAtual)
        {
        }

        public virtual void Finalizar()
        {
        }

        /// <summary>
        /// By default no frame allows a cancel. States override this to open a window.
        /// </summary>
        public virtual bool PodeCancelarNesteFrame(int frame)
        {
            return false;
        }
    }
}
