/*
 * Creates the game, runs its loop, and disposes it once Run returns.
 */
namespace Zalvovo.TrafMinimal
{
    public static class Program
    {
        public static void Main()
        {
            using (var jogo = new TrajesFataisMinimal())
            {
                jogo.Run();
            }
        }
    }
}
