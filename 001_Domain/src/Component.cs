/*
 * Abstract base for entity data; OwnerEntity is set only by the constructor or by callers, never
 * by Entity.Add.
 */
namespace Zalvovo.Ecs
{
    public abstract class Component
    {
        public Entity OwnerEntity { get; set; }

        protected Component()
        {
        }

        protected Component(Entity ownerEntity)
        {
            OwnerEntity = ownerEntity;
        }
    }
}
