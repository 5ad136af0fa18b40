using System.Collections.Generic;
using Zalvovo.TrafMinimal.Personagens;
using Zalvovo.TrafMinimal.Telas;

namespace Zalvovo.TrafMinimal
{
    public class FabricaPersonagens
    {
        /// <summary>
        /// Order must match the indices in PersonagemPorIndice: 0 is LucyB, 1 Lucy, 2 Lourenco, 3
        /// Cristiano.
        /// </summary>
        private static readonly List<DescricaoPersonagem> descricoesPersonagens = new List<DescricaoPersonagem>
        {
            new DescricaoPersonagem("Lucy", "Lucy B-Side", "selecao2B", "LucyB"),
            new DescricaoPersonagem("Lucy", "Lucy Fernandez", "selecao2", "Lucy"),
            new DescricaoPersonagem("Lourenco", "Lourenço Sombra","selecao2", "Lourenco"),
            new DescricaoPersonagem("Cristiano", "Cristiano","selecao2", "Cristiano")
        };

        /// <summary>
        /// Returns the shared static list itself, so a change made by any caller is seen by all.
        /// </summary>
        public static List<DescricaoPersonagem> DescricoesPersonagens => FabricaPersonagens.descricoesPersonagens;

        /// <summary>
        /// Retorna um personagem dado seu índice na listagem.
        /// </summary>
        /// <returns>Caso o personagem não exista, retorna null.</returns>
        /// <remarks>
        /// Índice de personagem equivale ao índice na listagem de personagens da tela de seleção de personagens.
        /// </remarks>
        public static Personagem PersonagemPorIndice(int indice)
        {
            // Each call builds a new instance; any index outside 0 to 3, negatives included, gives
            // null.
            switch (indice)
            {
                case 0:
                    return new PersonagemLucyB();
                case 1:
                    return new PersonagemLucy();
                case 2:
                    return new PersonagemLourenco();
                case 3:
                    return new PersonagemCristiano();
                default:
                    return null;
            }
        }
    }
}
