/*
 * Reads a text file of name=value lines into a dictionary, then parses values on request as int or
 * float using the culture given to the constructor. Carregar must run before Int or Float. Both
 * methods look the name up on every call, so an unknown name throws KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

namespace Zalvovo.TrafMinimal.New
{
    public class ContainerParametros
    {
        private readonly string pathArquivo;
        private readonly CultureInfo cultureInfo;
        /// <summary>
        /// Keys and values are stored trimmed; if a name appears twice in the file, Add throws
        /// ArgumentException and loading stops.
        /// </summary>
        private readonly Dictionary<string, string> parametrosPorNome = new Dictionary<string, string>();

        public ContainerParametros(string pathArquivo, CultureInfo cultureInfo)
        {
            this.pathArquivo = pathArquivo;
            this.cultureInfo = cultureInfo;
        }

        public void Carregar()
        {
            parametrosPorNome.Clear();
            using (StreamReader sr = new StreamReader(pathArquivo))
                while (!sr.EndOfStream)
                {
                    string linha = sr.ReadLine();
                    if (string.IsNullOrWhiteSpace(linha))
                        continue;
                    string[] parametroEValor = linha.Split('=');
                    // Only lines with exactly one '=' are kept, so "a=b=c" and lines without '='
                    // are silently skipped.
                    if (parametroEValor.Length == 2)
                        parametrosPorNome.Add(parametroEValor[0].Trim(), parametroEValor[1].Trim());
                }
        }

        public int Int(string parametro)
        {
            return int.Parse(parametrosPorNome[parametro], cultureInfo);
        }

        public float Float(string parametro)
        {
            return float.Parse(parametrosPorNome[parametro], cultureInfo);
        }
    }
}
