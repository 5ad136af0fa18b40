/*
 * Groups entities and tracks, per entities system type, which of them hold all the components that
 * system needs. Adding an entity subscribes to its component events and matches its existing
 * components against systems; later adds and removals on the entity update membership through
 * those handlers. EntitiesSystem reads the result through EntitiesInThisSystem during Update and
 * Draw.
 */
using System;
using System.Collections.Generic;

namespace Zalvovo.Ecs
{
    public class Space
    {
        public string UniqueName { get; private set; }
        public int ProcessOrder { get; private set; }
        public bool UpdateEnabled { get; set; }
        /// <summary>
        /// Both flags start false, so EntitiesSystem skips this space until they are set.
        /// </summary>
        public bool DrawEnabled { get; set; }

        private readonly Dictionary<int, Entity> entitiesById = new Dictionary<int, Entity>();
        /// <summary>
        /// Filled lazily, one mapper per system type the first time an entity qualifies for it.
        /// </summary>
        private readonly Dictionary<Type, EntitiesSystemMapper> entitiesInSystemsBySystemType = new Dictionary<Type, EntitiesSystemMapper>();

        /// <summary>
        /// The updateOrder argument becomes ProcessOrder, which SpacesManager sorts spaces by.
        /// </summary>
        public Space(string uniqueName, int updateOrder)
        {
            UniqueName = uniqueName;
            ProcessOrder = updateOrder;
        }

        public void Add(Entity entity)
        {
            // Re-adding an entity already here is ignored.
            if (entitiesById.ContainsKey(entity.Id)) return;

            if (entity.Space != null)
            {
                // An entity belongs to one space at a time, so it is first detached from its
                // previous one.
                entity.Space.Remove(entity);
            }

            entity.Space = this;
            entitiesById.Add(entity.Id, entity);

            entity.ComponentWasAdded -= ComponentWasAddedToEntity;
            // Unsubscribing first keeps the handler from being attached twice.
            entity.ComponentWasAdded += ComponentWasAddedToEntity;

            entity.ComponentWasRemoved -= ComponentWasRemovedFromEntity;
            entity.ComponentWasRemoved += ComponentWasRemovedFromEntity;

            foreach (Component component in entity.ComponentsByType.Values)
            {
                // Each existing component is applied so the entity joins every system it already
                // qualifies for.
                ApplyEntityToSystemsByComponent(entity, component);
            }
        }

        public void Remove(Entity entity)
        {
            entity.Space = null;
            if (!entitiesById.Remove(entity.Id)) return;

            entity.ComponentWasAdded -= ComponentWasAddedToEntity;
            entity.ComponentWasRemoved -= ComponentWasRemovedFromEntity;

            // The entity is dropped from every system mapper, whether or not it was listed there.
            foreach (var entitiesSystemMapper in entitiesInSystemsBySystemType.Values)
            {
                entitiesSystemMapper.EntitiesById.Remove(entity.Id);
            }
        }

        public void RemoveAllEntities()
        {
            foreach(Entity entity in entitiesById.Values)
            {
                entity.ComponentWasAdded -= ComponentWasAddedToEntity;
                entity.ComponentWasRemoved -= ComponentWasRemovedFromEntity;
            }

            entitiesById.Clear();
            // Drops every entity and all system membership at once.
            entitiesInSystemsBySystemType.Clear();
        }

        public ICollection<Entity> EntitiesInThisSystem(System system)
        {
            EntitiesSystemMapper entitiesSystemMapper;
            // Null means no entity in this space has ever qualified for this system type.
            if (!entitiesInSystemsBySystemType.TryGetValue(system.GetType(), out entitiesSystemMapper)) return null;

            return entitiesSystemMapper.EntitiesById.Values;
        }

        private void ComponentWasAddedToEntity(object sender, ComponentArgs e)
        {
            ApplyEntityToSystemsByComponent(e.Entity, e.Component);
        }
        
        private void ComponentWasRemovedFromEntity(object sender, ComponentArgs e)
        {
            // Any system needing the removed type no longer matches, so the entity leaves each of
            // those that has a mapper here.
            IEnumerable<EntitiesSystem> systemsToWhichEntityBelongsToNoLonger = SpacesManager.SystemsForThisComponent(e.Component);
            if (systemsToWhichEntityBelongsToNoLonger == null) return;

            foreach (var system in systemsToWhichEntityBelongsToNoLonger)
            {
                EntitiesSystemMapper entitiesSystemMapper;
                if (entitiesInSystemsBySystemType.TryGetValue(system.GetType(), out entitiesSystemMapper))
                {
                    entitiesSystemMapper.EntitiesById.Remove(e.Entity.Id);
                }
            }
        }

        /// <summary>
        /// Only systems listing this component's type are checked, each requiring all its types.
        /// For example, a system needing A and B is not joined when A arrives alone; when B is
        /// added later, B's lookup returns the system, both are present, and the entity is added.
        /// </summary>
        private void ApplyEntityToSystemsByComponent(Entity entity, Component component)
        {
            IEnumerable<EntitiesSystem> systemsAcceptingThisComponent = SpacesManager.SystemsForThisComponent(component);
            if (systemsAcceptingThisComponent == null) return;

            foreach (var system in systemsAcceptingThisComponent)
            {
                if (EntityContainsAllComponentsForThisSystem(entity, system))
                {
                    AddEntityIntoSystem(entity, system);
                }
            }
        }

        private void AddEntityIntoSystem(Entity entity, EntitiesSystem system)
        {
            EntitiesSystemMapper entitiesSystemMapper;
            if (entitiesInSystemsBySystemType.TryGetValue(system.GetType(), out entitiesSystemMapper))
            {
                // An entity already in this system is not added twice.
                if (entitiesSystemMapper.EntitiesById.ContainsKey(entity.Id)) return;
            }
            else
            {
                entitiesSystemMapper = new EntitiesSystemMapper(system);
                entitiesInSystemsBySystemType.Add(system.GetType(), entitiesSystemMapper);
            }

            entitiesSystemMapper.EntitiesById.Add(entity.Id, entity);
        }

        private bool EntityContainsAllComponentsForThisSystem(Entity entity, EntitiesSystem system)
        {
            // A system needing no component types never gets any entities.
            if (system.NeededComponentTypes.Count == 0) return false;

            foreach (var requiredComponentType in system.NeededComponentTypes)
            {
                if (!entity.Has(requiredComponentType)) return false;
            }

            return true;
        }
    }
}
