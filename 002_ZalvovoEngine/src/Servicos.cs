/*
 * Static registry of one service per generic type, which also keeps registration order so
 * Initialize and UnloadContent call the IServico members in that order.
 */
using System;
using System.Collections.Generic;

namespace Zalvovo.Engine
{
    public static class Servicos
    {
        private static readonly Dictionary<Type, object> servicosPorTipo = new Dictionary<Type, object>();
        private static readonly List<object> servicosNaOrdem = new List<object>();

        public static void Set<T>(T servico)
        {
            object anterior;
            // Replacing a type drops the old service from the order; the new one goes to the end.
            if (servicosPorTipo.TryGetValue(typeof(T), out anterior))
            {
                servicosNaOrdem.Remove(anterior);
            }

            // The key is T, not the runtime type, so Get must use the same type argument as Set.
            servicosPorTipo[typeof(T)] = servico;
            servicosNaOrdem.Add(servico);
        }

        public static T Get<T>()
        {
            object servico;
            if (!servicosPorTipo.TryGetValue(typeof(T), out servico))
            {
                throw new InvalidOperationException("O serviço " + typeof(T).Name + " não foi registrado.");
            }

            return (T)servico;
        }

        public static void Initialize()
        {
            // The snapshot lets a service register others while initializing; those are not
            // initialized in this pass.
            foreach (var servico in servicosNaOrdem.ToArray())
            {
                var servicoInicializavel = servico as IServico;
                if (servicoInicializavel != null)
                {
                    servicoInicializavel.Initialize();
                }
            }
        }

        public static void UnloadContent()
        {
            foreach (var servico in servicosNaOrdem.ToArray())
            {
                var servicoDescarregavel = servico as IServico;
                if (servicoDescarregavel != null)
                {
                    servicoDescarregavel.UnloadContent();
                }
            }
        }
    }
}
