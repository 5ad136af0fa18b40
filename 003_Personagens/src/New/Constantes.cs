/*
 * Holds shared parameter containers, each tied to one text file in the parameters directory, plus
 * a cached pt-BR culture. The static constructor only builds the containers. Their files are read
 * when Carregar is called, which TrajesFataisMinimal.LoadContent does after its screens and
 * systems are set up. Until then the containers exist but hold nothing read from disk.
 */
using System.Globalization;
using System.IO;

namespace Zalvovo.TrafMinimal.New
{
    public static class Constantes
    {
        public static ContainerParametros Geral;
        public static ContainerParametros Lucy;
        public static ContainerParametros LucyB;
        public static ContainerParametros Cristiano;
        public static ContainerParametros CristianoB;
        public static ContainerParametros Lourenco;

        public static CultureInfo CultureInfoPtBr { get; private set; }

        static Constantes()
        {
            CultureInfoPtBr = CultureInfo.GetCultureInfo("pt-BR");

            // Every container gets the same en-US culture rather than the machine's current one,
            // so the result does not depend on the player's locale settings.
            CultureInfo cultureInfoPadrao = CultureInfo.GetCultureInfo("en-US");
            Geral = new ContainerParametros(Path.Combine(Diretorio.DiretorioParametros, "Geral.txt"), cultureInfoPadrao);
            Lucy = new ContainerParametros(Path.Combine(Diretorio.DiretorioParametros, "Lucy.txt"), cultureInfoPadrao);
            LucyB = new ContainerParametros(Path.Combine(Diretorio.DiretorioParametros, "LucyB.txt"), cultureInfoPadrao);
            Cristiano = new ContainerParametros(Path.Combine(Diretorio.DiretorioParametros, "Cristiano.txt"),
                                                cultureInfoPadrao);
            Lourenco = new ContainerParametros(Path.Combine(Diretorio.DiretorioParametros, "Lourenco.txt"),
                                               cultureInfoPadrao);
        }

        /// <summary>
        /// Reads the file behind each container built in the static constructor, in the same order
        /// they are built there.
        /// </summary>
        public static void Carregar()
        {
            Geral.Carregar();
            Lucy.Carregar();
            LucyB.Carregar();
            Cristiano.Carregar();
            Lourenco.Carregar();
        }
    }
}
