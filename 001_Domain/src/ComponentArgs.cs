/*
 * Event payload that Entity raises on component add or remove, carrying both the component and the
 * entity involved.
 */
using System;

namespace Zalvovo.Ecs
{
    public class ComponentArgs : EventArgs
    { 
        public Component Component { get; private set; }
        public Entity Entity { get; private set; }

        public ComponentArgs(Component component, Entity entity)
        {
            Component = component;
            Entity = entity;
        }
    }
}
