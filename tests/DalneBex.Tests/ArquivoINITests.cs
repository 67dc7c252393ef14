/*
 * Runs ArquivoINI.Gravar on a temporary file. The test expects an existing key to be replaced in
 * place inside its own section and a new key to go at the end of that section, before the next
 * header. A missing section is expected to be appended at the end of the file together with its
 * key.
 */
using System.IO;
using DalneBex.Utilitarios;
using Xunit;

namespace DalneBex.Tests
{
    public class ArquivoINITests
    {
        [Fact]
        public void GravarSubstituiAChaveNaSecaoEAcrescentaAsQueFaltam()
        {
            string arquivo = Path.GetTempFileName();
            File.WriteAllLines(arquivo, new[] { "[client]", "port=3306", "[mysqld]", "port=3306", "max_allowed_packet=4M", "[mysqldump]", "quick" });
            try
            {
                ArquivoINI ini = new ArquivoINI(arquivo);
                ini.Gravar("mysqld", "max_allowed_packet", "500M");
                ini.Gravar("mysqld", "log_bin_trust_function_creators", "1");
                ini.Gravar("info", "tamanho", "10");

                Assert.Equal(new[] { "[client]", "port=3306", "[mysqld]", "port=3306", "max_allowed_packet=500M", "log_bin_trust_function_creators=1",
                    "[mysqldump]", "quick", "[info]", "tamanho=10" }, File.ReadAllLines(arquivo));
            }
            finally
            {
                // Removes the temporary file even when an assertion fails.
                File.Delete(arquivo);
            }
        }
    }
}
