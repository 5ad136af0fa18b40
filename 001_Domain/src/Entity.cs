/*
 * Entity holding at most one component per runtime type, with an id from a shared counter or given
 * by the caller. Add and Remove change the dictionary and raise ComponentWasAdded or
 * ComponentWasRemoved, which is how a Space learns to update system membership. Get and Has look
 * up by exact runtime type.
 */
using System;
using System.Collections.Generic;

namespace Zalvovo.Ecs
{
    public class Entity
    {
        /// <summary>
        /// Shared by all entities; the parameterless constructor pre-increments it, so the first
        /// generated id is 1.
        /// </summary>
        private static int lastGeneratedId;

        public int Id { get; private set; }

        public Space Space { get; internal set; }

        public event EventHandler<ComponentArgs> ComponentWasAdded;
        public event EventHandler<ComponentArgs> ComponentWasRemoved;

        private readonly Dictionary<Type, Component> componentsByType = new Dictionary<Type, Component>();
        public Dictionary<Type, Component> ComponentsByType
        {
            get { return componentsByType; }
        }

        public Entity()
        {
            Id = ++lastGeneratedId;
        }

        /// <summary>
        /// Takes the id as given and leaves the shared counter untouched.
        /// </summary>
        public Entity(int id)
        {
            Id = id;
        }

        public void Add(params Component[] components)
        {
            // Defaults to Ignore, so repeated types keep the existing component silently.
            Add(BehaviorWhenRepeated.Ignore, components);
        }

        public void Add(BehaviorWhenRepeated behaviorWhenRepeated, params Component[] components)
        {
            foreach (Component component in components)
            {
                // Components earlier in the array stay added when a later one is null.
                if (component == null) throw new Exception("Cannot add a null Component to an Entity.");

                Type componentType = component.GetType();

                if (Has(componentType))
                {
                    switch(behaviorWhenRepeated)
                    {
                        case BehaviorWhenRepeated.Error:
                            throw new Exception("The Entity cannot have two Components of the same type: '" + component.GetType().Name + "'");

                        case BehaviorWhenRepeated.Ignore:
                            // Skips to the next component; the existing one stays and no event is
                            // raised.
                            continue;

                        case BehaviorWhenRepeated.Replace:
                            // Swaps the stored instance without raising any event, so Space
                            // membership is not recomputed.
                            ComponentsByType[componentType] = component;
                            break;
                    }
                }
                else
                {
                    ComponentsByType.Add(componentType, component);
                    // Raised only for new types, after the dictionary already holds the component.
                    OnComponentWasAdded(new ComponentArgs(component, this));
                }
            }
        }

        public void Remove(Component component)
        {
            if (component == null) throw new Exception("Cannot remove a null Component from an Entity.");
            // The key is the runtime type, so a component is removed only if one of exactly that
            // type is stored.
            Remove(component.GetType());
        }

        public void Remove<TComponent>() where TComponent : Component
        {
            Remove(typeof(TComponent));
        }

        private void Remove(Type componentType)
        {
            Component componentToRemove = Get(componentType);
            // Removing a type the entity lacks does nothing and raises no event.
            if (componentToRemove == null) return;

            ComponentsByType.Remove(componentType);
            // Raised after removal, so listeners already see the entity without the component.
            OnComponentWasRemoved(new ComponentArgs(componentToRemove, this));
        }

        public bool Has<TComponent>() where TComponent : Component
        {
            return Has(typeof(TComponent));
        }

        public bool Has(Type componentType)
        {
            return ComponentsByType.ContainsKey(componentType);
        }

        public TComponent Get<TComponent>() where TComponent : Component
        {
            // Returns null when absent; a component stored under a derived type is not found by
            // asking for its base type.
            return (TComponent)Get(typeof(TComponent));
        }

        private Component Get(Type componentType)
        {
            Component component;

            if (!ComponentsByType.TryGetValue(componentType, out component)) return null;

            return component;
        }

        private void OnComponentWasAdded(ComponentArgs componentArgs)
        {
            // The handler is copied to a local so an unsubscribe between the check and the call
            // cannot leave it null.
            var handler = ComponentWasAdded;
            if (handler != null) handler(this, componentArgs);
        }

        private void OnComponentWasRemoved(ComponentArgs componentArgs)
        {
            var handler = ComponentWasRemoved;
            if (handler != null) handler(this, componentArgs);
        }
    }
}
