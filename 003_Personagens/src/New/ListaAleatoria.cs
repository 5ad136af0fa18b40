/*
 * Hands out items in random order without repeats within a round. A working list is filled with
 * quantidadeConjuntos copies of the original list, each Pegar removes one random entry, and the
 * list is refilled once it runs empty.
 */
using System.Collections.Generic;
using Zalvovo.Engine;

namespace Zalvovo.TrafMinimal.New
{
    public class ListaAleatoria<T>
    {
        private readonly IList<T> listaOriginal;
        private readonly int quantidadeConjuntos;
        private readonly System.Random random;
        private readonly IList<T> listaAtual;

        public ListaAleatoria(IList<T> listaOriginal, int quantidadeConjuntos)
        {
            this.listaOriginal = listaOriginal;
            this.quantidadeConjuntos = quantidadeConjuntos;
            // The Random comes from the shared service container, so these draws share its
            // sequence with its other users.
            random = Servicos.Get<System.Random>();
            listaAtual = new List<T>();
        }

        public T Pegar()
        {
            // An empty source returns default(T) without ever filling the working list.
            if (listaOriginal.Count == 0)
            {
                return default(T);
            }

            if (listaAtual.Count == 0)
            {
                PreencherLista();
            }

            // Example: original [X, Y] with 2 sets gives four entries, so X and Y each come out
            // exactly twice in every four calls after a refill.
            int indiceAleatorio = random.Next(listaAtual.Count);
            T itemAleatorio = listaAtual[indiceAleatorio];
            listaAtual.RemoveAt(indiceAleatorio);

            return itemAleatorio;
        }

        private void PreencherLista()
        {
            for (int i = 0; i < quantidadeConjuntos; i++)
            {
                foreach (T item in listaOriginal)
                {
                    listaAtual.Add(item);
                }
            }
        }
    }
}
