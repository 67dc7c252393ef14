/*
 * Integration tests for the application's first start against a MySQL server: loading and saving
 * the config file, creating the database account, schema and default users, logging in, running
 * signed adaptation scripts from the script folder, and what happens when the server cannot be
 * reached. Most tests begin with Ambiente.Entrar and check results through Ambiente's row counts
 * and query output. Several tests point the shared AppInfo.Configuracao at an unreachable server
 * and restore "localhost" in a finally block, so later tests still reach the database.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalneBex.DB;
using DalneBex.Modelos;
using DalneBex.ModelosDAO;
using DalneBex.Utilitarios;
using Xunit;

namespace DalneBex.Tests
{
    /// <summary>
    /// xUnit runs tests in the same collection one after another, which these tests need because
    /// they share one database and the static AppInfo state.
    /// </summary>
    [Collection("Banco")]
    public class PrimeiroInicioTests
    {
        /// <summary>
        /// Ends the signature header of an adaptation script; the tests put it between the header
        /// and the SQL body, and the stored script is checked to end with it plus that body.
        /// </summary>
        private const string Separador = "-- >>>>>>>>>>>>>>>>>>>>>><<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<";

        [Fact]
        public void ConfiguracaoGravaPadroesLeAlteracaoEServidorEmBrancoDaNulo()
        {
            string arquivo = Path.Combine(Application.StartupPath, "config");
            // Removing the file makes CarregarConfiguracao write a new one with defaults, which
            // the next asserts check.
            File.Delete(arquivo);
            try
            {
                AppConfiguracao configuracao = AppConfiguracao.CarregarConfiguracao();
                Assert.True(File.Exists(arquivo));
                Assert.Equal("localhost", configuracao.Db_servidor);
                Assert.Equal("3306", configuracao.Db_porta_mysql);
                Assert.Equal(Path.Combine(Application.StartupPath, "Logs"), configuracao.DiretorioLog);
                Assert.Equal(Path.Combine(Application.StartupPath, "SQL"), configuracao.DiretorioScript);

                configuracao.DirDanfe = Path.Combine(Application.StartupPath, "Impressão");
                configuracao.Salvar();
                Assert.Equal(configuracao.DirDanfe, AppConfiguracao.CarregarConfiguracao().DirDanfe);

                // A server name of only whitespace makes the next load return null instead of a
                // configuration.
                configuracao.Db_servidor = " ";
                configuracao.Salvar();
                Assert.Null(AppConfiguracao.CarregarConfiguracao());

                // Um config que não pode ser gravado (uma pasta com o nome do arquivo): valem os padrões
                File.Delete(arquivo);
                // A folder with the config file's name makes the load unable to use the file, and
                // the asserted result is still the default server.
                Directory.CreateDirectory(arquivo);
                Assert.Equal("localhost", AppConfiguracao.CarregarConfiguracao().Db_servidor);
            }
            finally
            {
                // The folder case needs Directory.Delete; File.Delete then covers the normal case.
                if (Directory.Exists(arquivo)) Directory.Delete(arquivo);
                File.Delete(arquivo);
            }
        }

        [Fact]
        public void PrimeiroInicioCriaUsuarioDoBancoTabelasEUsuariosPadrao()
        {
            // Starts from no schema and no account, with a freshly loaded configuration and no
            // logged user, so CreateDataBase takes the first-start path.
            Ambiente.ApagarBancoEUsuario();
            AppInfo.Configuracao = AppConfiguracao.CarregarConfiguracao();
            AppInfo.UsuarioLogado = null;

            new ConexaoDB().CreateDataBase();

            // mysql.user holds one row per User and Host pair, so two rows mean the account exists
            // for two hosts, with no global SELECT privilege but a grant on the welletra schema
            // for each.
            Assert.Equal(2, Ambiente.Contar("SELECT COUNT(*) FROM mysql.user WHERE User = 'welletra'"));
            Assert.Equal(0, Ambiente.Contar("SELECT COUNT(*) FROM mysql.user WHERE User = 'welletra' AND Select_priv = 'Y'"));
            Assert.Equal(2, Ambiente.Contar("SELECT COUNT(*) FROM mysql.db WHERE User = 'welletra' AND Db = 'welletra'"));
            Assert.Equal(6, Ambiente.Contar("SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = 'welletra'"));
            // Rows ordered by Id: SUPERVISOR in group APLICAÇÃO comes first, then ADMIN in
            // ADMINISTRAÇÃO.
            Assert.Equal("[SUPERVISOR]|[APLICAÇÃO]|\n[ADMIN]|[ADMINISTRAÇÃO]|\n", Ambiente.Linhas(
                "SELECT u.Login, g.Nome FROM welletra.usuario u JOIN welletra.grupo_usuario g ON g.Id = u.grupo_usuario_Id ORDER BY u.Id"));

            // A second CreateDataBase must leave the data exactly as the first run left it.
            string dados = Ambiente.Banco();
            new ConexaoDB().CreateDataBase();
            Assert.Equal(dados, Ambiente.Banco());
        }

        [Fact]
        public void LoginEncontraUsuarioComGrupoESenhaErradaNaoEncontra()
        {
            Ambiente.Entrar();
            UsuarioDAO dao = new UsuarioDAO();

            // The filter is a raw SQL fragment; the password is compared with the output of
            // Utilitario.Criptografar.
            Usuario admin = dao.GetUsuario(" Login = 'ADMIN' AND Senha = '" + Utilitario.Criptografar("ADMIN") + "'");

            Assert.Equal("ADMINISTRADOR", admin.Nome);
            Assert.Equal("ADMINISTRAÇÃO", admin.GrupoUsuario.Nome);
            Assert.Equal("ADMINISTRAÇÃO", dao.GetUsuarioRegistro(admin.Id).GrupoUsuario.Nome);
            // Encrypting the lowercase "admin" must not match, so GetUsuario returns null.
            Assert.Null(dao.GetUsuario(" Login = 'ADMIN' AND Senha = '" + Utilitario.Criptografar("admin") + "'"));
        }

        [Fact]
        public void ScriptAssinadoRodaFicaRegistradoEVaiParaExecutado()
        {
            Ambiente.Entrar();
            string pasta = AppInfo.Configuracao.DiretorioScript;
            string arquivo = Path.Combine(pasta, "cidade_teste.adpdbsql");
            // The doubled quote and the C# "\\\\" (two backslashes, read by MySQL as one) check
            // that quotes and backslashes reach the database intact.
            string sql = "INSERT INTO cidade(uf, codigo_ibge, nome, observacao, data_inclusao) VALUES ('GO', 5220009, 'São João d''Aliança', 'C:\\\\dados', NOW());";
            Directory.CreateDirectory(pasta);
            // Each header value sits between ">>" and "<<" and ends with ";"; a header without
            // these markers is treated as unsigned.
            File.WriteAllText(arquivo, "-- Autor: >> Fulano <<;\n-- Data: >> 2026-12-01 <<;\n-- Motivo: >> Cidade de teste <<;\n" + Separador + "\n-- cidade de teste\n" + sql + "\n");

            new ConexaoDB().CreateDataBase();

            Assert.Equal(1, Ambiente.Contar("SELECT COUNT(*) FROM welletra.cidade WHERE nome = 'São João d''Aliança' AND observacao = 'C:\\\\dados'"));
            // Single also asserts that the script was recorded exactly once.
            ScriptAdaptaBanco registro = new ScriptAdaptaBancoDAO().Listar<ScriptAdaptaBanco>(" Autor = 'Fulano'").Single();
            Assert.Equal("Cidade de teste", registro.Motivo);
            Assert.Equal(new DateTime(2026, 12, 1), registro.DataCriacao);
            Assert.EndsWith(Separador + "\n-- cidade de teste\n" + sql + "\n", registro.Script);
            // After running, the file leaves the script folder and one copy appears in Executado,
            // its name starting with the original name followed by ".exec2".
            Assert.False(File.Exists(arquivo));
            Assert.Single(Directory.GetFiles(Path.Combine(pasta, "Executado"), "cidade_teste.adpdbsql.exec2*"));
        }

        [Fact]
        public void ScriptSemAssinaturaAvisaENaoRoda()
        {
            Ambiente.Entrar();
            string arquivo = Path.Combine(AppInfo.Configuracao.DiretorioScript, "sem_assinatura.adpdbsql");
            Directory.CreateDirectory(AppInfo.Configuracao.DiretorioScript);
            File.WriteAllText(arquivo, "-- Autor: Fulano;\n-- Data: 2026-12-01;\n-- Motivo: teste;\n" + Separador + "\nCREATE TABLE nao_assinado (id INT);\n");
            try
            {
                // The single dialog is answered "OK"; Single also asserts that it was the only
                // message.
                string aviso = Ambiente.Responder(() => new ConexaoDB().CreateDataBase(), "OK").Single();

                Assert.Contains("Arquivo de adaptação não está assinado.", aviso);
                Assert.Equal(0, Ambiente.Contar("SELECT COUNT(*) FROM information_schema.tables WHERE table_name = 'nao_assinado'"));
            }
            finally
            {
                File.Delete(arquivo);
            }
        }

        [Fact]
        public void AdaptacaoRecriaAsTabelasDFe()
        {
            Ambiente.Entrar();
            // Dropping both DFe tables lets AdaptarBancoDados show that it recreates them.
            Ambiente.Root("DROP TABLE welletra.dfe_baixado_evento, welletra.dfe_baixado");

            Assert.True(new ConexaoDB().AdaptarBancoDados());

            // The escaped underscore makes LIKE match a literal "_" rather than any character.
            Assert.Equal(2, Ambiente.Contar("SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = 'welletra' AND table_name LIKE 'dfe\\_baixado%'"));

            // An address with no server makes AdaptarBancoDados report failure by returning false.
            AppInfo.Configuracao.Db_servidor = "127.0.0.2";
            try
            {
                Assert.False(new ConexaoDB().AdaptarBancoDados());
            }
            finally
            {
                AppInfo.Configuracao.Db_servidor = "localhost";
            }
        }

        [Fact]
        public void SemServidorPerguntaPelaInstalacaoEAvisaQueNaoHaInstalador()
        {
            Ambiente.Entrar();
            AppInfo.Configuracao.Db_servidor = "127.0.0.2";
            try
            {
                // Answers "Sim" to the offer to install the database, then "OK" to the notice that
                // the MySQL installer file is missing.
                string[] textos = Ambiente.Responder(() => new ConexaoDB().CreateDataBase(), "Sim", "OK").ToArray();

                Assert.Contains("Deseja instalar o banco de dados neste terminal?", textos[0]);
                Assert.Contains("Arquivo de instalação do MySQL não encontrado", textos[1]);
            }
            finally
            {
                AppInfo.Configuracao.Db_servidor = "localhost";
            }
        }
    }
}
