/*
 * Payload for the SystemAdded and SystemRemoved events, carrying the affected system.
 */
using System;

namespace Zalvovo.Ecs
{
    public class SystemArgs : EventArgs
    {
        public System System { get; private set; }

        public SystemArgs(System system)
        {
            System = system;
        }
    }
}
