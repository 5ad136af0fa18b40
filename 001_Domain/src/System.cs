/*
 * Base for all systems: a process order used for sorting, enable flags checked by SystemsManager,
 * and lifecycle hooks that do nothing by default.
 */
namespace Zalvovo.Ecs
{
    public abstract class System
    {
        public int ProcessOrder { get; protected set; }
        /// <summary>
        /// Both flags start false, so SystemsManager skips Update and Draw until they are set.
        /// </summary>
        public bool UpdateEnabled { get; set; }
        public bool DrawEnabled { get; set; }

        protected System(int processOrder)
        {
            ProcessOrder = processOrder;
        }

        public virtual void Initialize()
        {
        }

        public virtual void Update(long currentFrame)
        {
        }

        public virtual void Draw(long currentFrame)
        {
        }

        public virtual void UnloadContent()
        {
        }
    }
}
