/*
 * Base for systems that act on every entity holding a fixed set of component types. The
 * constructor builds that set once, SpacesManager indexes systems by it, and each Space keeps the
 * entities that match it. Update and Draw walk the spaces in process order, skip disabled spaces,
 * and pass each space's matching entities to the overridable hooks.
 */
using System;
using System.Collections.Generic;

namespace Zalvovo.Ecs
{
    public abstract class EntitiesSystem : System
    {
        public ICollection<Type> NeededComponentTypes { get; private set; }

        protected EntitiesSystem(int processOrder)
            : base(processOrder)
        {
            NeededComponentTypes = BuildNeededComponentTypes();
        }

        /// <summary>
        /// Called from the base constructor, so a derived class's constructor body and field setup
        /// in it have not run yet when this executes.
        /// </summary>
        protected abstract ICollection<Type> BuildNeededComponentTypes();

        public override void Update(long currentFrame)
        {
            foreach (var space in SpacesManager.SortedSpaces)
            {
                if (!space.UpdateEnabled) continue;

                // A space returns null when no entity has ever matched this system type, so an
                // empty array is passed instead.
                UpdateEntities(space.EntitiesInThisSystem(this) ?? Array.Empty<Entity>(), space);
            }
        }

        public override void Draw(long currentFrame)
        {
            foreach (var space in SpacesManager.SortedSpaces)
            {
                if (!space.DrawEnabled) continue;

                DrawEntities(space.EntitiesInThisSystem(this) ?? Array.Empty<Entity>(), space);
            }
        }

        protected virtual void UpdateEntities(ICollection<Entity> entities, Space space)
        {
        }

        protected virtual void DrawEntities(ICollection<Entity> entities, Space space)
        {
        }
    }
}
