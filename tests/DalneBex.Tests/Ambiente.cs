using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using DalneBex.DB;
using DalneBex.ModelosDAO;
using DalneBex.Utilitarios;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DalneBex.Tests
{
    [CollectionDefinition("Banco")]
    public class ColecaoBanco : ICollectionFixture<Ambiente>
    {
    }

    /// <summary>
    /// Starts the run on a server without the program's database and database user, plays the program's
    /// start for each test, and at the end removes what the tests left beside the program.
    /// </summary>
    public class Ambiente : IDisposable
    {
        private const string ConexaoRoot = "server=localhost;User Id=root;password='SENHA_PLACEHOLDER';";

        public Ambiente()
        {
            ApagarBancoEUsuario();
        }

        public void Dispose()
        {
            File.Delete(Path.Combine(Application.StartupPath, "config"));
            foreach (string pasta in new[] { "Logs", "SQL", "Backups" })
            {
                if (Directory.Exists(Path.Combine(Application.StartupPath, pasta)))
                    Directory.Delete(Path.Combine(Application.StartupPath, pasta), true);
            }
        }

        public static void ApagarBancoEUsuario()
        {
            // Connections already in the pool would stay logged in as the dropped user
            MySqlConnection.ClearAllPools();
            Root("DROP DATABASE IF EXISTS welletra; DROP USER IF EXISTS 'welletra'@'%', 'welletra'@'localhost';");
        }

        /// <summary>The program's start: configuration, database, and the login of ADMIN.</summary>
        public static void Entrar()
        {
            AppInfo.Configuracao = AppConfiguracao.CarregarConfiguracao();
            new ConexaoDB().CreateDataBase();
            AppInfo.UsuarioLogado = new UsuarioDAO().GetUsuario(" Login = 'ADMIN' AND Senha = '" + Utilitario.Criptografar("ADMIN") + "'");
        }

        public static object Root(string sql, params object[] valores)
        {
            using (MySqlConnection conexao = new MySqlConnection(ConexaoRoot))
            using (MySqlCommand comando = new MySqlCommand(sql, conexao))
            {
                for (int i = 0; i < valores.Length; i++)
                    comando.Parameters.AddWithValue("@p" + i, valores[i]);
                conexao.Open();
                return comando.ExecuteScalar();
            }
        }

        public static int Contar(string sql, params object[] valores)
        {
            return Convert.ToInt32(Root(sql, valores));
        }

        /// <summary>The rows of a query, a line each, NULL told apart from empty text.</summary>
        public static string Linhas(string sql)
        {
            StringBuilder texto = new StringBuilder();
            using (MySqlConnection conexao = new MySqlConnection(ConexaoRoot))
            using (MySqlCommand comando = new MySqlCommand(sql, conexao))
            {
                conexao.Open();
                using (MySqlDataReader leitor = comando.ExecuteReader())
                {
                    while (leitor.Read())
                    {
                        for (int i = 0; i < leitor.FieldCount; i++)
                            texto.Append(leitor.IsDBNull(i) ? "NULL" : "[" + Convert.ToString(leitor.GetValue(i)) + "]").Append('|');
                        texto.Append('\n');
                    }
                }
            }
            return texto.ToString();
        }

        /// <summary>Every row of every table of the program's database.</summary>
        public static string Banco()
        {
            string tabelas = Linhas("SELECT table_name FROM information_schema.tables WHERE table_schema = 'welletra' ORDER BY table_name");
            return string.Concat(tabelas.Split('\n').Where(t => t.Length > 0).Select(t => t.Trim('[', ']', '|'))
                .Select(t => t + "\n" + Linhas("SELECT * FROM welletra." + t + " ORDER BY 1")));
        }

        /// <summary>
        /// Runs acao and answers the dialogs that it opens, in turn, as a person would: presses the button
        /// with each text given. Returns each dialog's texts (a message box that draws its text keeps it in a field).
        /// </summary>
        public static List<string> Responder(Action acao, params string[] botoes)
        {
            List<string> textos = new List<string>();
            using (Timer relogio = new Timer { Interval = 100 })
            {
                relogio.Tick += (origem, evento) =>
                {
                    foreach (Form dialogo in Application.OpenForms.Cast<Form>().ToList())
                    {
                        Button botao = Controles(dialogo).OfType<Button>().FirstOrDefault(b => b.Text == botoes[textos.Count]);
                        if (botao == null)
                            continue;

                        textos.Add(string.Join(" ", new[] { dialogo.Text }
                            .Concat(Controles(dialogo).Select(c => c.Text))
                            .Concat(dialogo.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                                .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(dialogo)))));
                        if (textos.Count == botoes.Length)
                            relogio.Stop();
                        botao.PerformClick();
                        return;
                    }
                };
                relogio.Start();
                acao();
            }
            return textos;
        }

        private static IEnumerable<Control> Controles(Control pai)
        {
            return pai.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controles(c)));
        }
    }
}
