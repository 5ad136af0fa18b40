/*
 * Holds one mutable duration value, set by the constructor.
 */
namespace Zalvovo.TrafMinimal.New
{
    public class PontoPausa
    {
        public PontoPausa(int duracao)
        {
            Duracao = duracao;
        }

        public int Duracao { get; set; }
    }
}
