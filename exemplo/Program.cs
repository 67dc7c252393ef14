/*
 * Runs a short session from the command line: with exactly three arguments it loads the
 * configuration into the shared AppInfo, creates the database, logs in ADMIN, inserts one city
 * built from the arguments, lists every city and prints the backup path. Exit code 2 means a wrong
 * argument count, 1 means ADMIN was not found, and 0 means success.
 */
using System;
using DalneBex.DB;
using DalneBex.Modelos;
using DalneBex.ModelosDAO;
using DalneBex.Utilitarios;

namespace Exemplo
{
    /// <summary>
    /// Faz a parte do programa que usa a DalneBex: configuração, banco, login, uma cidade e o backup.
    /// Uso: Exemplo.exe nome uf codigo_ibge
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.WriteLine("Uso: Exemplo.exe nome uf codigo_ibge");
                return 2;
            }

            // Has to run first, because DAO queries read the schema name from
            // AppInfo.Configuracao.
            AppInfo.Configuracao = AppConfiguracao.CarregarConfiguracao();
            new ConexaoDB().CreateDataBase();

            // The password is compared as the MD5 hex of "ADMIN", which is how Criptografar stores
            // it.
            AppInfo.UsuarioLogado = new UsuarioDAO().GetUsuario(" Login = 'ADMIN' AND Senha = '" + Utilitario.Criptografar("ADMIN") + "'");
            if (AppInfo.UsuarioLogado == null)
            {
                Console.WriteLine("Usuário ADMIN não encontrado: veja o log em " + AppInfo.Configuracao.DiretorioLog);
                return 1;
            }

            // Id is still 0, so Salvar inserts; int.Parse throws FormatException on a non-numeric
            // code.
            new Cidade { Nome = args[0], Uf = args[1], CodigoIbge = int.Parse(args[2]), Observacao = string.Empty }.Salvar<Cidade>();
            foreach (Cidade cidade in new CidadeDAO().Listar<Cidade>(string.Empty))
                Console.WriteLine("{0} - {1}/{2} ({3})", cidade.Id, cidade.Nome, cidade.Uf, cidade.CodigoIbge);

            Console.WriteLine("Backup: " + new ConexaoDB().FazerBackup());
            return 0;
        }
    }
}
