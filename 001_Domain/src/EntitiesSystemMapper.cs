/*
 * Per-space record pairing an entities system with the entities, keyed by id, that currently hold
 * all of its needed components.
 */
using System.Collections.Generic;

namespace Zalvovo.Ecs
{
    public class EntitiesSystemMapper
    {
        public EntitiesSystem System { get; private set; }
        public Dictionary<int, Entity> EntitiesById { get; set; }

        public EntitiesSystemMapper(EntitiesSystem system)
        {
            System = system;
            EntitiesById = new Dictionary<int, Entity>();
        }
    }
}
