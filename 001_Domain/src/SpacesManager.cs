/*
 * Static registry of spaces, keyed by unique name and kept in a list sorted by ProcessOrder, plus
 * an index from component type to the entities systems that need it. The index follows
 * SystemsManager through the SystemAdded and SystemRemoved events, subscribed in the static
 * constructor, so systems added before this class is first used are not indexed. Space calls
 * SystemsForThisComponent to decide system membership as components change.
 */
using System;
using System.Collections.Generic;

namespace Zalvovo.Ecs
{
    public static class SpacesManager
    {
        private static readonly Dictionary<string, Space> spacesByName;
        /// <summary>
        /// A system needing N component types appears in N of these lists.
        /// </summary>
        private static readonly Dictionary<Type, List<EntitiesSystem>> systemsByNeededComponentType;
        private static readonly List<Space> sortedSpaces;

        public static List<Space> SortedSpaces
        {
            get { return sortedSpaces; }
        }

        static SpacesManager()
        {
            spacesByName = new Dictionary<string, Space>();
            systemsByNeededComponentType = new Dictionary<Type, List<EntitiesSystem>>();
            sortedSpaces = new List<Space>();

            SystemsManager.SystemAdded += SystemsManagerSystemAdded;
            SystemsManager.SystemRemoved += SystemsManagerSystemRemoved;
        }

        public static void AddSpace(Space space)
        {
            // A second space with the same name is ignored.
            if (spacesByName.ContainsKey(space.UniqueName)) return;

            spacesByName.Add(space.UniqueName, space);
            sortedSpaces.Add(space);
            // The list is re-sorted after each add; List.Sort is not stable, so spaces with equal
            // ProcessOrder may not keep insertion order.
            sortedSpaces.Sort((s1, s2) => { return s1.ProcessOrder.CompareTo(s2.ProcessOrder); });
        }

        public static void RemoveSpace(Space space)
        {
            if (!spacesByName.Remove(space.UniqueName)) return;

            // Entities are detached from the space before it leaves the sorted list.
            space.RemoveAllEntities();
            sortedSpaces.Remove(space);
        }

        public static Space GetSpace(string name)
        {
            Space space;
            // Leaves space null when the name is unknown.
            spacesByName.TryGetValue(name, out space);

            return space;
        }

        public static IEnumerable<EntitiesSystem> SystemsForThisComponent(Component component)
        {
            List<EntitiesSystem> systemsForThisComponent;
            // Matches the exact runtime type; null when no system needs it.
            if (!systemsByNeededComponentType.TryGetValue(component.GetType(), out systemsForThisComponent)) return null;

            return systemsForThisComponent;
        }

        private static void SystemsManagerSystemAdded(object sender, SystemArgs e)
        {
            var entitiesSystem = e.System as EntitiesSystem;
            // Systems that are not entities systems have no component needs to index.
            if (entitiesSystem == null) return;

            foreach (var neededComponentType in entitiesSystem.NeededComponentTypes)
            {
                if (systemsByNeededComponentType.ContainsKey(neededComponentType))
                {
                    systemsByNeededComponentType[neededComponentType].Add(entitiesSystem);
                }
                else
                {
                    systemsByNeededComponentType.Add(neededComponentType, new List<EntitiesSystem> { entitiesSystem });
                }
            }
        }

        private static void SystemsManagerSystemRemoved(object sender, SystemArgs e)
        {
            var entitiesSystem = e.System as EntitiesSystem;
            if (entitiesSystem == null) return;

            foreach (var neededComponentType in entitiesSystem.NeededComponentTypes)
            {
                // Emptied lists stay in the dictionary.
                systemsByNeededComponentType[neededComponentType].Remove(entitiesSystem);
            }
        }
    }
}
