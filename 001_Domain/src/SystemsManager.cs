/*
 * Static registry holding at most one system per runtime type, plus a list sorted by ProcessOrder.
 * Initialize, Update, Draw and UnloadContent run every system in that order, with Update and Draw
 * skipping disabled systems. Add and Remove raise SystemAdded and SystemRemoved, which
 * SpacesManager uses to keep its component index current.
 */
using System;
using System.Collections.Generic;

namespace Zalvovo.Ecs
{
    public static class SystemsManager
    {
        private static readonly Dictionary<Type, System> systemsByType = new Dictionary<Type, System>();
        private static readonly List<System> sortedSystems = new List<System>();

        public static List<System> SortedSystems
        {
            get { return sortedSystems; }
        }

        public static void Add(System system)
        {
            // A second system of the same type is ignored and raises no event.
            if (systemsByType.ContainsKey(system.GetType())) return;

            systemsByType.Add(system.GetType(), system);
            sortedSystems.Add(system);
            // List.Sort is not stable, so systems with equal ProcessOrder may not keep insertion
            // order.
            sortedSystems.Sort((s1, s2) => { return s1.ProcessOrder.CompareTo(s2.ProcessOrder); });

            OnSystemAdded(system);
        }

        public static void Remove(System system)
        {
            systemsByType.Remove(system.GetType());
            sortedSystems.Remove(system);

            // The event is raised even if the system was not registered.
            OnSystemRemoved(system);
        }

        public static T Get<T>() where T : System
        {
            System systemRequested;
            // Looks up the exact type T, so a system registered under a derived type is not
            // returned for its base type; null when absent.
            systemsByType.TryGetValue(typeof(T), out systemRequested);

            return systemRequested as T;
        }

        public static void Initialize()
        {
            foreach (System system in SortedSystems)
            {
                system.Initialize();
            }
        }

        public static void Update(long currentFrame)
        {
            foreach (System system in SortedSystems)
            {
                if (!system.UpdateEnabled) continue;

                system.Update(currentFrame);
            }
        }

        public static void Draw(long currentFrame)
        {
            foreach (System system in SortedSystems)
            {
                if (!system.DrawEnabled) continue;

                system.Draw(currentFrame);
            }
        }

        public static void UnloadContent()
        {
            foreach (System system in SortedSystems)
            {
                system.UnloadContent();
            }
        }

        public static event EventHandler<SystemArgs> SystemAdded;
        private static void OnSystemAdded(System systemAdded)
        {
            var handler = SystemAdded;
            // The sender is null because the class is static.
            if (handler != null) handler(null, new SystemArgs(systemAdded));
        }

        public static event EventHandler<SystemArgs> SystemRemoved;
        private static void OnSystemRemoved(System systemRemoved)
        {
            var handler = SystemRemoved;
            if (handler != null) handler(null, new SystemArgs(systemRemoved));
        }
    }
}
