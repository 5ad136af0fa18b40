/*
 * Class of a blow: weak, medium, strong, special or cut.
 */
namespace Zalvovo.TrafMinimal
{
    public enum TipoGolpe
    {
        Fraco,
        Medio,
        Forte,
        Especial,
        Corte
    }
}
