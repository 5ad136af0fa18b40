/*
 * Holds a character's code, full name, selection-cell id and palette code. The properties have
 * private setters and are assigned only in the constructor, so they cannot change from outside.
 */
using Zalvovo.TrafMinimal.Personagens;

namespace Zalvovo.TrafMinimal.Telas
{
    public class DescricaoPersonagem
    {
        public string Codigo { get; private set; }
        public string NomeCompleto { get; private set; }
        public string IdCelulaSelecao { get; private set; }
        public string CodigoPaleta { get; private set; }

        public DescricaoPersonagem(string codigo, string nomeCompleto, string idCelulaSelecao, string codigoPaleta)
        {
            Codigo = codigo;
            NomeCompleto = nomeCompleto;
            IdCelulaSelecao = idCelulaSelecao;
            CodigoPaleta = codigoPaleta;
        }
    }
}
