/*
 * Sets one key in an INI file by reading every line into memory, locating the section header, and
 * writing the whole file back. A section runs from its header to the next line starting with '['
 * or to the end of the file. A missing section is appended with the key, and a missing key goes
 * just before the next section.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DalneBex.Utilitarios
{
    /// <summary>
    /// Leitura e gravação de chaves em arquivo INI
    /// </summary>
    public class ArquivoINI
    {
        private readonly string _arquivo;

        public ArquivoINI(string arquivo)
        {
            _arquivo = arquivo;
        }

        /// <summary>
        /// Grava chave=valor na seção, criando o arquivo ou a seção e substituindo a chave que já existir
        /// </summary>
        public void Gravar(string secao, string chave, string valor)
        {
            List<string> linhas = File.Exists(_arquivo) ? File.ReadAllLines(_arquivo).ToList() : new List<string>();
            string linhaChave = chave + "=" + valor;

            // The header is trimmed and compared ignoring case, so " [Banco] " matches secao
            // "banco".
            int inicio = linhas.FindIndex(l => l.Trim().Equals("[" + secao + "]", StringComparison.OrdinalIgnoreCase));
            if (inicio < 0)
            {
                linhas.Add("[" + secao + "]");
                linhas.Add(linhaChave);
            }
            else
            {
                int fim = linhas.FindIndex(inicio + 1, l => l.Trim().StartsWith("["));
                if (fim < 0)
                    fim = linhas.Count;

                int posicao = linhas.FindIndex(inicio + 1, fim - inicio - 1, l => l.Split('=')[0].Trim().Equals(chave, StringComparison.OrdinalIgnoreCase));
                if (posicao < 0)
                    linhas.Insert(fim, linhaChave);
                else
                    linhas[posicao] = linhaChave;
            }

            File.WriteAllLines(_arquivo, linhas);
        }
    }
}
