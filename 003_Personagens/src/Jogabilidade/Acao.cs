/*
 * Defines the base for an action tied to an entity. Each action holds its own id, the id of the
 * state it leads to and the id of its step sequence, along with the entity it acts on. Subclasses
 * decide on every check, through ExecucaoAcaoNesteFrame, whether the action fires this frame.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioEntrada.Controles;
using Zalvovo.TrafMinimal.Telas;

namespace Zalvovo.TrafMinimal.Jogabilidade
{
    public abstract class Acao
    {
        protected string id;
        protected string idEstado;
        protected string idSequenciaPassos;
        protected readonly Entidade entidade;

        public string Id
        {
            get
            {
                return id;
            }
        }

        public string IdEstado
        {
            get
            {
                return idEstado;
            }
        }

        public string IdSequenciaPassos
        {
            get
            {
                return idSequenciaPassos;
            }
        }

        /// <summary>
        /// The default is the inverse of ViradoParaDireita, so it is true while the entity is not
        /// facing right. Overrides may use another rule, such as which side the opponent is on.
        /// </summary>
        public virtual bool InverterDirecionalHorizontal
        {
            get
            {
                return !entidade.ViradoParaDireita;
            }
        }

        protected Acao(string id, string idEstado, string idSequenciaPassos, Entidade entidade)
        {
            this.id = id;
            this.idEstado = idEstado;
            this.idSequenciaPassos = idSequenciaPassos;
            this.entidade = entidade;
        }

        /// <summary>
        /// The subclasses shown return a fresh ExecucaoAcao. Each one sets IdEstado to this
        /// action's IdEstado and sets FoiExecutada from its own checks.
        /// </summary>
        public abstract ExecucaoAcao ExecucaoAcaoNesteFrame();
    }
}
