/*
 * Manages the application's MySQL connection: it builds connection strings from the configuration,
 * creates the schema and tables on first run, applies signed adaptation scripts from a folder, and
 * exports or restores zipped backups. All instance methods share the single _conexao field.
 * DefinirConexao must run before each use because it either replaces the connection or rewrites
 * its connection string, and most methods close it in finally. CreateDataBase drives setup: it
 * checks for the schema, creates it and calls CriarTabelas, falls back to creating the database
 * user or installing the server, then calls ExecutarScripts.
 */
using System;
using MySql.Data.MySqlClient;
using DalneBex.Utilitarios;
using System.IO;
using DalneBex.ModelosDAO;
using DalneBex.Modelos;
using DalneBex.Padrao;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;

namespace DalneBex.DB
{
    public class ConexaoDB
    {
        #region Atributos
        /// <summary>
        /// Shared by every instance method. DefinirConexao(ComBancoDados) replaces it with a new
        /// object, while the other two modes only rewrite the connection string of the existing
        /// one, so ComBancoDados must have run first. The constructor does this.
        /// </summary>
        private MySqlConnection _conexao;

        /// <summary>
        /// Scratch buffer for the SQL text being built or executed. Each method overwrites it, so
        /// its value only means something within the current call.
        /// </summary>
        private string ddlSQL { get; set; }

        public MySqlConnection Conexao
        {
            get
            {
                return _conexao;
            }
        }
        #endregion

        #region Construtor/Destrutor Padrão
        /// <summary>
        /// Builds the connection aimed at the configured database, so _conexao exists before any
        /// other DefinirConexao mode rewrites its connection string.
        /// </summary>
        public ConexaoDB()
        {
            this.DefinirConexao(Enumerados.TipoConexaoBancoDados.ComBancoDados);
        }
        #endregion

        #region Funções
        /// <summary>
        /// Returns the first item of type T from SelecionarRegs. A null result (failed listing) is
        /// replaced by an empty list, so both a failure and the absence of any T give default(T).
        /// OfType also skips items that are not T.
        /// </summary>
        public static T SelecionarReg<T>(Type modelo, Type modeloDAO, string filtro = "")
        {
            return (SelecionarRegs(modelo, modeloDAO, filtro) ?? new List<Object>()).OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Creates modeloDAO through its parameterless constructor and hands the filter to
        /// ListarObjetos. A type that cannot be created, or is not a ModeloPadraoDAO (the as-cast
        /// yields null and the call throws), lands in the catch. Any exception is logged with
        /// modelo's name and turned into null, so callers must check for null.
        /// </summary>
        public static List<Object> SelecionarRegs(Type modelo, Type modeloDAO, string filtro = "")
        {
            try
            {
                ModeloPadraoDAO modDAO = Activator.CreateInstance(modeloDAO) as ModeloPadraoDAO;

                return modDAO.ListarObjetos(filtro);
            }
            catch (Exception error)
            {
                Utilitario.Log(string.Format("Ocorreu um problema ao selecionar os registro da {0}. Detalhes: {1}", modelo.ToString(), error.ToString()), true);
                return null;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Wraps a name in backticks for use as a MySQL identifier, doubling any embedded backtick
        /// and treating null as empty; for example my`db becomes `my``db`. Every place that splices
        /// the configured database name into DDL uses it, since identifiers cannot be passed as
        /// parameters.
        /// </summary>
        private static string IdentificadorSeguro(string nome)
        {
            return "`" + (nome ?? string.Empty).Replace("`", "``") + "`";
        }

        /// <summary>
        /// Fills the configured format strings to set the connection target. ComBancoDados passes
        /// server, user, password and database name. SemBancoDados omits the database so
        /// server-level commands such as creating a schema can run. CriarUsuario also omits the
        /// database and uses fixed administrative credentials instead of the configured user.
        /// </summary>
        private void DefinirConexao(Enumerados.TipoConexaoBancoDados tipoConexao)
        {
            switch (tipoConexao)
            {
                case Enumerados.TipoConexaoBancoDados.ComBancoDados:
                    _conexao = new MySqlConnection(string.Format(AppInfo.Configuracao.StringConexaoComBanco,
                                                                AppInfo.Configuracao.Db_servidor,
                                                                AppInfo.Configuracao.Db_usuario,
                                                                AppInfo.Configuracao.Db_senha,
                                                                AppInfo.Configuracao.Db_nome));
                    break;
                case Enumerados.TipoConexaoBancoDados.SemBancoDados:
                    // Reuses the existing connection object rather than creating one, so it relies
                    // on an earlier ComBancoDados call.
                    _conexao.ConnectionString = string.Format(AppInfo.Configuracao.StringConexaoSemBanco,
                                                                AppInfo.Configuracao.Db_servidor,
                                                                AppInfo.Configuracao.Db_usuario,
                                                                AppInfo.Configuracao.Db_senha);
                    break;
                case Enumerados.TipoConexaoBancoDados.CriarUsuario:
                    _conexao.ConnectionString = string.Format(AppInfo.Configuracao.StringConexaoSemBanco,
                                                                AppInfo.Configuracao.Db_servidor,
                                                                "root",
                                                                "SENHA_PLACEHOLDER");
                    break;
            }
        }

        /// <summary>
        /// Ensures the schema exists: it connects at server level, counts matching schemata and,
        /// only on a count of 0, creates the schema and builds the tables. An exception in that
        /// stage is taken as an unusable server. An access-denied message for the application user
        /// triggers user creation and a recursive retry; anything else offers a MySQL installation.
        /// ExecutarScripts then applies pending adaptation files. Failures at the outer level are
        /// logged, not thrown.
        /// </summary>
        public void CreateDataBase()
        {
            try
            {
                try
                {
                    this.DefinirConexao(Enumerados.TipoConexaoBancoDados.SemBancoDados);

                    // A parameterized count over information_schema: 0 means the schema is missing
                    // and 1 means it exists. With 1, nothing is created here.
                    ddlSQL = "select COUNT(schema_name) from information_schema.schemata where schema_name = @nomeBanco";

                    _conexao.Open();

                    MySqlCommand cmmCriar = new MySqlCommand(ddlSQL, _conexao);
                    cmmCriar.Parameters.AddWithValue("@nomeBanco", AppInfo.Configuracao.Db_nome);
                    object objetoExiste = cmmCriar.ExecuteScalar();

                    int bancoExiste = -1;

                    // A scalar that does not parse, or any count other than 0, skips creation
                    // entirely.
                    if (int.TryParse(objetoExiste.ToString(), out bancoExiste) && bancoExiste == 0)
                    {
                        try
                        {
                            // IF NOT EXISTS keeps the statement harmless if the schema appeared
                            // after the count was taken.
                            ddlSQL = string.Format("CREATE SCHEMA IF NOT EXISTS {0}", IdentificadorSeguro(AppInfo.Configuracao.Db_nome));
                            cmmCriar.CommandText = ddlSQL;
                            cmmCriar.ExecuteNonQuery();

                            // The server-level connection is closed before CriarTabelas, which
                            // rebuilds _conexao for the database and opens it again.
                            _conexao.Close();
                            cmmCriar.Dispose();

                            CriarTabelas();
                        }
                        catch (Exception errorCreate)
                        {
                            Utilitario.Log(string.Format("Banco de dados existe, porém ocorreu um erro ao executar o comando de criação. Detalhes: {0}", errorCreate.ToString()), true);
                        }
                    }
                }
                catch (Exception error)
                {
                    // Matched on the upper-cased exception text. AdaptarBancoDados(true) creates
                    // the user, and only when it reports success does the whole method run again.
                    if (error.Message.ToUpper().Contains("ACCESS DENIED FOR USER 'WELLETRA'"))
                    {
                        Utilitario.CloseProcesso();
                        Utilitario.Log(string.Format("Ocorreu um problema com usuário do banco de dados, iniciando processo de criação de usuário."), false);

                        if (this.AdaptarBancoDados(true))
                            this.CreateDataBase();
                    }
                    else
                    {
                        Utilitario.Log(string.Format(
                            "Ocorreu um problema na criação do banco de dados, será iniciado o processo de instalação do SGBD MySQL. Detalhes do ERRO {0}",
                            error.ToString()), false);

                        // Yes means the server was installed and the database created, so only the
                        // tables remain. Cancel ends the application. No falls through to
                        // ExecutarScripts.
                        DialogResult resultadoInstalacao = this.InstalarBaseDados();

                        if (resultadoInstalacao == DialogResult.Yes)
                        {
                            CriarTabelas();
                        }
                        else if (resultadoInstalacao == DialogResult.Cancel)
                        {
                            System.Environment.Exit(0);
                        }
                    }
                }

                this.ExecutarScripts();
            }
            catch (Exception error)
            {
                Utilitario.Log(string.Format("Ocorreu o seguinte erro na criação do banco de dados. Detalhes: {0}", error.ToString()), true);
            }
            finally
            {
                _conexao.Close();
            }
        }

        /// <summary>
        /// Runs a MySqlScript over _conexao and reports whether it finished without script errors.
        /// Normally it connects to the configured database if not already open, then runs the DF-e
        /// and certificate table resources followed by the adaptation resource. With criarUsuarioBD
        /// it keeps the administrative connection and creates the application user for any host and
        /// for localhost, grants it all privileges on the configured database, flushes privileges
        /// and resets the local root password. Thrown exceptions are logged and return false, and
        /// the connection is closed on every exit.
        /// </summary>
        public bool AdaptarBancoDados(bool criarUsuarioBD = false)
        {
            bool executado = true;

            try
            {
                if (criarUsuarioBD)
                    this.DefinirConexao(Enumerados.TipoConexaoBancoDados.CriarUsuario);

                // The second condition keeps the CriarUsuario connection when creating the user.
                // An already open connection is reused as is.
                if (this.Conexao.State != ConnectionState.Open && !criarUsuarioBD)
                    this.DefinirConexao(Enumerados.TipoConexaoBancoDados.ComBancoDados);

                ddlSQL = global::DalneBex.Properties.Resources.AdaptarBancoDeDados;

                if (_conexao.State != ConnectionState.Open)
                    _conexao.Open();

                MySqlScript script = new MySqlScript();
                // Script errors surface through this event rather than as exceptions. The handler
                // shows a message, logs the exception and clears executado, which becomes the
                // return value.
                script.Error +=
                    (senderErro, eError) =>
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("Ocorreu um problema ao executar a adaptação do banco de dados. Consulte o log para mais detalhes.", "Welletra Cofre DF-e - Adaptar Banco de Dados", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Utilitario.Log(string.Format("Ocorreu um problema ao realizar a adaptação do banco de dados. Detalhes: {0}", eError.Exception.ToString()), true);
                        executado = false;
                    };

                script.Connection = _conexao;

                if (!criarUsuarioBD)
                {
                    // Starts with a newline so the joined resources begin on a fresh line. The
                    // adaptation resource is appended directly after CreateCertificado's text,
                    // with no separator between them.
                    script.Query = Environment.NewLine;

                    script.Query += DalneBex.Properties.Resources.CreateDFeBaixado;
                    script.Query += Environment.NewLine;
                    script.Query += DalneBex.Properties.Resources.CreateCertificado;
                    script.Query += ddlSQL;
                }
                else
                {
                    // Each statement ends with a semicolon, the default delimiter MySqlScript uses
                    // to split the batch. The database name goes through IdentificadorSeguro.
                    ddlSQL = "CREATE USER 'welletra'@'%' IDENTIFIED BY 'SENHA_PLACEHOLDER';";
                    ddlSQL += Environment.NewLine;
                    ddlSQL += "CREATE USER 'welletra'@'localhost' IDENTIFIED BY 'SENHA_PLACEHOLDER';";
                    ddlSQL += Environment.NewLine;
                    ddlSQL += string.Format("GRANT ALL PRIVILEGES ON {0}.* TO 'welletra'@'%';", IdentificadorSeguro(AppInfo.Configuracao.Db_nome));
                    ddlSQL += Environment.NewLine;
                    ddlSQL += string.Format("GRANT ALL PRIVILEGES ON {0}.* TO 'welletra'@'localhost';", IdentificadorSeguro(AppInfo.Configuracao.Db_nome));
                    ddlSQL += Environment.NewLine;
                    ddlSQL += "FLUSH PRIVILEGES;";
                    ddlSQL += Environment.NewLine;
                    ddlSQL += "SET PASSWORD FOR 'root'@'localhost' = PASSWORD('SENHA_PLACEHOLDER');";
                    ddlSQL += Environment.NewLine;

                    script.Query = ddlSQL;
                }

                script.Execute();

                return executado;
            }
            catch (Exception error)
            {
                Utilitario.Log(string.Format(
                    "Banco de dados existe, porém ocorreu um erro ao executar a adaptação do Banco de Dados. Detalhes: {0}", error.ToString()), true);

                return false;
            }
            finally
            {
                _conexao.Close();
            }
        }

        /// <summary>
        /// Creates every application table, but only when the configured schema is found (count
        /// exactly 1). All CREATE resources are joined into one command text and run with a single
        /// ExecuteNonQuery, with CreateConstraints last. UsuarioDAO then registers the default
        /// user. There is no catch here, so failures propagate to CreateDataBase's handlers.
        /// </summary>
        private void CriarTabelas()
        {
            int dadosAfetados = -1;

            this.DefinirConexao(Enumerados.TipoConexaoBancoDados.ComBancoDados);

            _conexao.Open();

            ddlSQL = "select COUNT(schema_name) from information_schema.schemata where schema_name = @nomeBanco";

            MySqlCommand cmm = new MySqlCommand(ddlSQL, _conexao);
            cmm.Parameters.AddWithValue("@nomeBanco", AppInfo.Configuracao.Db_nome);
            object objetoExiste = cmm.ExecuteScalar();

            if (int.TryParse(objetoExiste.ToString(), out dadosAfetados) && dadosAfetados == 1)
            {
                ddlSQL = global::DalneBex.Properties.Resources.CreateUsuario;
                ddlSQL += System.Environment.NewLine;
                ddlSQL += global::DalneBex.Properties.Resources.CreateGrupoUsuario;
                ddlSQL += System.Environment.NewLine;
                ddlSQL += global::DalneBex.Properties.Resources.CreateScriptAdaptacao;
                ddlSQL += System.Environment.NewLine;
                ddlSQL += global::DalneBex.Properties.Resources.CreateMenu;
                ddlSQL += System.Environment.NewLine;
                ddlSQL += global::DalneBex.Properties.Resources.CreateAcessoMenu;
                ddlSQL += System.Environment.NewLine;
                ddlSQL += global::DalneBex.Properties.Resources.CreateCidade;
                ddlSQL += System.Environment.NewLine;
                ddlSQL += global::DalneBex.Properties.Resources.CreateConfiguracao;
                ddlSQL += System.Environment.NewLine;
                ddlSQL += global::DalneBex.Properties.Resources.CreateEmpresa;
                ddlSQL += System.Environment.NewLine;
                ddlSQL += global::DalneBex.Properties.Resources.CreateRegimeEmpresa;
                ddlSQL += System.Environment.NewLine;
                ddlSQL += global::DalneBex.Properties.Resources.CreatePerfilPerfilItem;
                ddlSQL += System.Environment.NewLine;
                ddlSQL += global::DalneBex.Properties.Resources.CreateGrupoObrigacao;
                ddlSQL += System.Environment.NewLine;
                ddlSQL += global::DalneBex.Properties.Resources.CreateCargoFuncionario;
                ddlSQL += System.Environment.NewLine;
                ddlSQL += global::DalneBex.Properties.Resources.CreateFuncionario;
                ddlSQL += System.Environment.NewLine;
                ddlSQL += global::DalneBex.Properties.Resources.CreateObrigacao;
                ddlSQL += System.Environment.NewLine;
                ddlSQL += global::DalneBex.Properties.Resources.CreateFeriado;
                ddlSQL += System.Environment.NewLine;
                ddlSQL += global::DalneBex.Properties.Resources.CreateRetornoWS;
                ddlSQL += System.Environment.NewLine;
                ddlSQL += global::DalneBex.Properties.Resources.CreateLogCaptcha;
                ddlSQL += System.Environment.NewLine;
                ddlSQL += DalneBex.Properties.Resources.CreateDFeBaixado;
                ddlSQL += System.Environment.NewLine;
                ddlSQL += DalneBex.Properties.Resources.CreateCertificado;
                // No newline is added before CreateConstraints, so its text follows the
                // certificate resource directly.
                ddlSQL += global::DalneBex.Properties.Resources.CreateConstraints;

                cmm.CommandText = ddlSQL;
                cmm.ExecuteNonQuery();
                cmm.Dispose();

                UsuarioDAO dao = new UsuarioDAO();
                // Runs only when the tables were created in this same call.
                dao.CadastrarUsuarioPadrao();
            }

            _conexao.Close();
        }

        /// <summary>
        /// Applies each *.adpdbsql file in the configured folder over one database connection. A
        /// file starts with three semicolon-separated header segments (author, creation date,
        /// reason), each holding its value between &gt;&gt; and &lt;&lt;, followed by a marker line
        /// after which the SQL body begins. After the body runs, the full text is saved as a
        /// ScriptAdaptaBanco row and the file is moved into an Executado subfolder, so it is not
        /// run again. Exceptions other than a missing folder are wrapped and rethrown.
        /// </summary>
        private void ExecutarScripts()
        {
            // With no folder there is nothing to apply, and the connection is never opened.
            if (!Directory.Exists(AppInfo.Configuracao.DiretorioScript)) return;

            string texto = string.Empty;
            string[] storeds = null;
            string autor = string.Empty;
            string dtaCriacao = string.Empty;
            DateTime dtaC;
            string motivo = string.Empty;

            try
            {
                this.DefinirConexao(Enumerados.TipoConexaoBancoDados.ComBancoDados);

                _conexao.Open();

                MySqlCommand cmm = new MySqlCommand();
                cmm.Connection = _conexao;

                DirectoryInfo diretorio = new DirectoryInfo(AppInfo.Configuracao.DiretorioScript);
                if (diretorio != null)
                {
                    FileInfo[] arquivos = diretorio.GetFiles(@"*.adpdbsql");
                    if (arquivos.Length > 0)
                    {
                        foreach (FileInfo arquivo in arquivos)
                        {
                            texto = File.ReadAllText(arquivo.FullName, System.Text.Encoding.Default);

                            // Carriage returns are removed, so the executed body and the stored
                            // text use plain LF line endings.
                            texto = texto.Replace("\r", "");

                            // Only the first three segments are read as the header. A file with
                            // fewer than two semicolons makes storeds[1] or storeds[2] out of
                            // range, which the catch wraps and rethrows.
                            storeds = texto.Split(';');

                            autor = TratarAssinatura(storeds[0]);

                            if (Utilitario.StringIsNullOrEmptyOrWhiteSpace(autor))
                            {
                                DevExpress.XtraEditors.XtraMessageBox.Show("Arquivo de adaptação não está assinado.", "Welletra Cofre DF-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // Returns from the whole method, not just this file. Files already
                                // processed stay applied and moved, and the finally still closes
                                // the connection.
                                return;
                            }

                            dtaCriacao = TratarAssinatura(storeds[1]);

                            // The creation date is parsed with the current culture.
                            if (!DateTime.TryParse(dtaCriacao, out dtaC))
                            {
                                DevExpress.XtraEditors.XtraMessageBox.Show("A Data de criação do arquivo de adaptação não foi informado.", "Welletra Cofre DF-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            else
                                dtaC = string.IsNullOrEmpty(dtaCriacao) ? DateTime.MinValue : DateTime.Parse(dtaCriacao);

                            motivo = TratarAssinatura(storeds[2]);

                            // The SQL body is everything after the first occurrence of the marker
                            // line.
                            ddlSQL = texto.Substring(texto.IndexOf(@"-- >>>>>>>>>>>>>>>>>>>>>><<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<") + @"-- >>>>>>>>>>>>>>>>>>>>>><<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<".Length);

                            cmm.CommandText = ddlSQL;
                            // The whole body runs as a single command. If it throws, the file
                            // stays in place and no record is saved.
                            cmm.ExecuteNonQuery();

                            ScriptAdaptaBanco scd = new ScriptAdaptaBanco();
                            scd.Autor = autor;
                            scd.Motivo = motivo;
                            scd.Script = texto;
                            scd.DataCriacao = dtaC;
                            scd.DataInclusao = DateTime.Now;
                            // The saved text includes the header. The record keeps both the file's
                            // declared creation date and the moment it was applied.
                            scd.Salvar<ScriptAdaptaBanco>();

                            string diretorioExecutado = Path.Combine(AppInfo.Configuracao.DiretorioScript, "Executado");

                            if (!Directory.Exists(diretorioExecutado))
                                Directory.CreateDirectory(diretorioExecutado);

                            // The moved name is the original name plus ".exec" and a timestamp
                            // from ObjectUtil.StringExata with spaces removed, so repeated runs of
                            // same-named files do not collide in Executado.
                            File.Move(arquivo.FullName, Path.Combine(diretorioExecutado, arquivo.Name + ".exec" + ObjectUtil.StringExata(DateTime.Now, 20, true).Trim().Replace(" ", "")));
                        }
                    }
                }

                cmm.Dispose();
            }
            catch (Exception error)
            {
                // A missing folder only informs the user. Any other exception is wrapped and
                // rethrown to CreateDataBase, which logs it.
                if (error is DirectoryNotFoundException)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(string.Format("Diretório {0} não foi localizado para realização da adaptação.", AppInfo.Configuracao.DiretorioScript), "Welletra Cofre DF-e", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    throw new Exception(string.Format("Ocorreu algum problema na adaptação do banco de dados. Detalhes: {0}", error.ToString()));
                }
            }
            finally
            {
                _conexao.Close();
            }
        }

        /// <summary>
        /// Extracts a header value by taking the text from the first &gt;&gt;, removing every
        /// &gt;&gt; and &lt;&lt;, and trimming. For example, "-- Motivo &gt;&gt; ajuste &lt;&lt;"
        /// becomes "ajuste". A segment without &gt;&gt; yields an empty string, which
        /// ExecutarScripts treats as unsigned when it is the author segment.
        /// </summary>
        private string TratarAssinatura(string conteudo)
        {
            return conteudo.Contains(">>") ? conteudo.Substring(conteudo.IndexOf(">>")).Replace(">>", "").Replace("<<", "").Trim() : string.Empty;
        }

        /// <summary>
        /// Starts an external program and, when aguardarRetorno is true, blocks until it exits.
        /// With cmd true it runs without the shell and without a window, and redirects standard
        /// input, output and error.
        /// </summary>
        private void ExecutarProcesso(string arquivo, string parametros, bool cmd, bool aguardarRetorno = true)
        {
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            proc.StartInfo.FileName = arquivo;
            proc.StartInfo.Arguments = parametros;

            if (cmd)
            {
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.RedirectStandardError = true;
                proc.StartInfo.RedirectStandardInput = true;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            }

            proc.Start();

            if (aguardarRetorno)
                proc.WaitForExit();
        }

        /// <summary>
        /// Asks whether to install MySQL on this machine; No and Cancel are returned unchanged. On
        /// Yes it installs the bundled MSI silently into the application's MySql folder, prepares
        /// my.ini, registers and starts a Windows service, and uses the mysql client to create the
        /// application user and then the configured database. It returns Yes after those steps. A
        /// missing MSI or any thrown step shows the message with an administrator-mode hint and
        /// returns No.
        /// </summary>
        private DialogResult InstalarBaseDados()
        {
            DialogResult dlg = Utilitario.Mensagem("Welletra Cofre DF-e - Instalação do banco de dados",
                "Deseja instalar o banco de dados neste terminal?",
                DalneBex.Properties.Resources.question_bola_azul,
                new DialogResult[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel });

            if (dlg != DialogResult.Yes)
                return dlg;

            try
            {
                string appDirectory = Application.StartupPath;
                string pathMySqlDirectory = Path.Combine(appDirectory, "MySql");
                string msiMySQL = Path.Combine(appDirectory, "Redist", @"welletra_mysql.msi");
                string pathMySqlServer = Path.Combine(pathMySqlDirectory, @"bin", @"mysqld.exe");
                string pathMySql = Path.Combine(pathMySqlDirectory, @"bin", @"mysql.exe");
                string nomeServico = "welletra_MySQL";

                if (File.Exists(msiMySQL))
                {
                    this.ExecutarProcesso(msiMySQL, string.Format("/quiet INSTALLDIR=\"{0}\" /qn", pathMySqlDirectory), false, true);

                    string pathMyIni = Path.Combine(pathMySqlDirectory, "my.ini");
                    string pathMyIniLarge = Path.Combine(pathMySqlDirectory, "my-large.ini");

                    // my-large.ini becomes my.ini only when no my.ini exists; the packet size and
                    // function-creator trust are then written into its mysqld section. An existing
                    // my.ini is left untouched.
                    if (!File.Exists(pathMyIni) && File.Exists(pathMyIniLarge))
                    {
                        File.Move(pathMyIniLarge, pathMyIni);
                        ArquivoINI arquivoINI = new ArquivoINI(pathMyIni);
                        arquivoINI.Gravar("mysqld", "max_allowed_packet", "500M");
                        arquivoINI.Gravar("mysqld", "log_bin_trust_function_creators", "1");
                    }

                    this.ExecutarProcesso(pathMySqlServer, string.Format("--install {0}", nomeServico), true, true);
                    this.ExecutarProcesso(@"C:\Windows\System32\net.exe", string.Format("start {0}", nomeServico), true, true);
                    // The first client call runs as root with no password and ends by setting
                    // root's password, so the next call must supply it; the two calls cannot swap
                    // order. Double quotes in the escaped name are backslash-escaped so they stay
                    // inside the quoted -e argument.
                    this.ExecutarProcesso(pathMySql, string.Format("-uroot -e \"CREATE USER 'welletra'@'%' IDENTIFIED BY 'SENHA_PLACEHOLDER'; CREATE USER 'welletra'@'localhost' IDENTIFIED BY 'SENHA_PLACEHOLDER'; GRANT ALL PRIVILEGES ON {0}.* TO 'welletra'@'%'; GRANT ALL PRIVILEGES ON {0}.* TO 'welletra'@'localhost'; FLUSH PRIVILEGES; SET PASSWORD FOR 'root'@'localhost' = PASSWORD('SENHA_PLACEHOLDER');\"", IdentificadorSeguro(AppInfo.Configuracao.Db_nome).Replace("\"", "\\\"")), true, true);
                    this.ExecutarProcesso(pathMySql, string.Format("-uroot -pSENHA_PLACEHOLDER --execute=\"CREATE DATABASE {0}\"", IdentificadorSeguro(AppInfo.Configuracao.Db_nome).Replace("\"", "\\\"")), true, true);

                    return DialogResult.Yes;
                }
                else
                {
                    throw new Exception("Arquivo de instalação do MySQL não encontrado, por favor, reinstale a aplicação e tente novamente.");
                }
            }
            catch (Exception error)
            {
                string acessoAdm = Environment.NewLine + "Adicionalmente, verifique se o aplicativo está sendo executado no Modo Administrador";
                Utilitario.Mensagem("Welletra Cofre DF-e - Controle de Imposto de Renda", error.Message + acessoAdm, DalneBex.Properties.Resources.information_bola_azul, new DialogResult[] { DialogResult.OK });

                return DialogResult.No;
            }
        }

        /// <summary>
        /// Exports the database named in _conexao's current connection string to a temporary
        /// "backup" file in the Backups folder. It writes backup.ini with the time, the dump size
        /// and a max_allowed_packet value, then zips both into a .znb file. The zip name is the
        /// day-month-year-hour-minute pattern plus a random number from 0 to 998. The temporaries
        /// are deleted and the zip path returned. Exceptions are not caught here.
        /// </summary>
        public string FazerBackup()
        {
            string diretorioPrincipal = Path.Combine(Application.StartupPath, "Backups");

            if (!Directory.Exists(diretorioPrincipal))
                Directory.CreateDirectory(diretorioPrincipal);

            string arquivoBackup = Path.Combine(Application.StartupPath, "Backups", "backup");
            string arquivoBackupConfiguracao = Path.Combine(Application.StartupPath, "Backups", "backup.ini");
            string arquivoBkpFinal = DateTime.Now.ToString("dd-MM-yyyy-HH-mm-") + new Random().Next(0, 999).ToString() + ".znb";
            string arquivoBackupFinal = Path.Combine(Application.StartupPath, "Backups", arquivoBkpFinal);

            // Leftovers from an earlier run are removed so the dump and ini start fresh.
            if (File.Exists(arquivoBackup)) File.Delete(arquivoBackup);
            if (File.Exists(arquivoBackupConfiguracao)) File.Delete(arquivoBackupConfiguracao);

            using (MySqlConnection conn = new MySqlConnection(_conexao.ConnectionString))
            {
                using (MySqlCommand cmd = new MySqlCommand())
                {
                    using (MySqlBackup mb = new MySqlBackup(cmd))
                    {
                        cmd.Connection = conn;
                        conn.Open();
                        mb.ExportToFile(arquivoBackup);
                        conn.Close();
                    }
                }
            }

            ArquivoINI arquivoINI = new ArquivoINI(arquivoBackupConfiguracao);
            arquivoINI.Gravar("info", "data_backup", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
            arquivoINI.Gravar("info", "tamanho", new System.IO.FileInfo(arquivoBackup).Length.ToString());

            arquivoINI.Gravar("mysqld", "max_allowed_packet", "500M");

            Ionic.Utils.Zip.ZipFile zipBackup = new Ionic.Utils.Zip.ZipFile(arquivoBackupFinal);
            zipBackup.AddFile(arquivoBackup, "");
            zipBackup.AddFile(arquivoBackupConfiguracao, "");
            zipBackup.Save();

            File.Delete(arquivoBackup);
            File.Delete(arquivoBackupConfiguracao);

            return arquivoBackupFinal;
        }

        /// <summary>
        /// Restores an archive made by FazerBackup. If arquivoBkp does not exist, a file dialog
        /// asks for one, and cancelling returns false. The two entries are extracted to
        /// Backups\tmp, and with criarDb the database is first created at server level if missing.
        /// The dump is then imported over a fresh connection to the configured database and the
        /// temporaries are removed. Any exception is logged and reported as false.
        /// </summary>
        public bool RestaurarBancoDados(string arquivoBkp, bool criarDb = false)
        {
            try
            {
                if (!File.Exists(arquivoBkp))
                {
                    OpenFileDialog ofd = new OpenFileDialog();
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        arquivoBkp = ofd.FileName;
                    }
                    else
                        return false;
                }

                string diretorioPrincipal = Path.Combine(Application.StartupPath, "Backups", "tmp");

                string arquivoBackup = Path.Combine(diretorioPrincipal, "backup");
                string arquivoBackupConfiguracao = Path.Combine(diretorioPrincipal, "backup.ini");

                if (File.Exists(arquivoBackup)) File.Delete(arquivoBackup);
                if (File.Exists(arquivoBackupConfiguracao)) File.Delete(arquivoBackupConfiguracao);

                Ionic.Utils.Zip.ZipFile zipRestore = new Ionic.Utils.Zip.ZipFile(arquivoBkp);
                // Extracts by entry name, matching the names FazerBackup stored at the archive
                // root.
                zipRestore.Extract("backup", diretorioPrincipal);
                zipRestore.Extract("backup.ini", diretorioPrincipal);

                if (criarDb)
                {
                    this.DefinirConexao(Enumerados.TipoConexaoBancoDados.SemBancoDados);

                    using (MySqlConnection conn = new MySqlConnection(_conexao.ConnectionString))
                    {
                        using (MySqlCommand cmd = new MySqlCommand())
                        {
                            cmd.Connection = conn;
                            conn.Open();
                            cmd.CommandText = string.Format("CREATE DATABASE IF NOT EXISTS {0}", IdentificadorSeguro(AppInfo.Configuracao.Db_nome));
                            cmd.ExecuteNonQuery();                            
                            conn.Close();
                        }
                    }
                }

                this.DefinirConexao(Enumerados.TipoConexaoBancoDados.ComBancoDados);

                using (MySqlConnection conn = new MySqlConnection(_conexao.ConnectionString))
                {
                    using (MySqlCommand cmd = new MySqlCommand())
                    {
                        using (MySqlBackup mb = new MySqlBackup(cmd))
                        {
                            cmd.Connection = conn;
                            conn.Open();
                            mb.ImportFromFile(arquivoBackup);
                            conn.Close();
                        }
                    }
                }

                if (File.Exists(arquivoBackup)) File.Delete(arquivoBackup);
                if (File.Exists(arquivoBackupConfiguracao)) File.Delete(arquivoBackupConfiguracao);
                // Directory.Delete without recursion only succeeds on an empty folder, which holds
                // once both extracted files are gone.
                if (Directory.Exists(diretorioPrincipal)) Directory.Delete(diretorioPrincipal);

                return true;
            }
            catch (Exception error)
            {
                Utilitario.Log(string.Format("Ocorreu um problema ao realizar a restaurar do banco de dados. Detalhes: {0}", error.ToString()), true);
                return false;
            }
        }
        #endregion
    }
}
