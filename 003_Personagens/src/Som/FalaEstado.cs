/*
 * Immutable pair of a voice-line id and its priority, as listed by states in GerarFalasEstado.
 */
using Microsoft.Xna.Framework;

namespace Zalvovo.TrafMinimal.Som
{
    public class FalaEstado
    {
        public string IdFala { get; private set; }
        public int Prioridade { get; private set; }

        public FalaEstado(string idFala, int prioridade)
        {
            IdFala = idFala;
            Prioridade = prioridade;
        }
    }
}
