namespace DalneBex.Utilitarios {
    
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using DalneBex.Modelos;
    
    
    /// <summary>
    /// Classe que representa as propriedades do arquivo de configuração
    /// </summary>
    public class AppConfiguracao
    {
        
        #region Constantes

        /// <summary>
        /// The file name has no extension and the file sits in the executable's folder, so every
        /// user of one install shares the same settings.
        /// </summary>
        private const string nomeArquivoConfiguracao = "config";
        
        #endregion

        
        #region Propriedades
        
        /// <summary>
        /// Obtém o diretório completo do arquivo de configuração
        /// </summary>
        private static string diretorioCompletoConfiguracao
        {
            get
            {
                return Path.Combine( Application.StartupPath, nomeArquivoConfiguracao );
            }
        }
        
        /// <summary>
        /// Obtém ou defini a lista de conexões salvas
        /// </summary>
        public List<Conexoes> ListaConexoes { get; set; }
        
        #endregion
        
        
        #region Variaveis
        
        private string _diretorioLog;
        private string _diretorioScript;
        private string _db_servidor;
        private string _db_porta_mysql;
        private string _tema_App;
        private string _imagem_aplicacao;
        private ImageLayout _image_layout;
        private string _dirRelatorio;
        private string _dir_bkp;
        private string _dir_verificar_seq_dfe;
        private string _dir_armazenamento_dfe;
        private string _dir_danfe;
        private Boolean _GerarDANFEDACTE;
        private Configuracao parametro;
        private Int32 _TempoVerificarDownload;

        /// <summary>
        /// This type is serialized as the items of ListaConexoes, which relies on its public
        /// parameterless constructor and public read/write properties.
        /// </summary>
        public class Conexoes
        {
            private string _servidor;
            private string _porta;

            public string Servidor
            {
                get { return _servidor; }
                set { _servidor = value; }
            }

            public string Porta
            {
                get { return _porta; }
                set { _porta = value; }
            }
        }
        #endregion
        
        
        #region Construtor

        /// <summary>
        /// XmlSerializer calls this constructor too, so ListaConexoes stays an empty non-null list
        /// when the file has no such element, and the Count check on load never meets null.
        /// </summary>
        public AppConfiguracao()
        {
            ListaConexoes = new List<Conexoes>();
        }

        ~AppConfiguracao()
        {
        }

        #endregion


        #region Métodos
        
        /// <summary>
        /// Desserializa as configurações de arquivo xml para o objeto <see cref="AppConfiguracao"/>
        /// </summary>
        /// <returns>
        /// Retorna um novo objeto <see cref="AppConfiguracao"/>, caso um arquivo já existente não tenha sido lido, retorna null
        /// </returns>
        public static AppConfiguracao CarregarConfiguracao()
        {
            // Even freshly built defaults are saved and then read back from disk below, so the
            // caller gets the deserialized copy; if that save fails, the read fails too and the
            // defaults built here are returned.
            AppConfiguracao configuracao = null;
            
            // Verifica se o arquivo não existe
            if ( !File.Exists( AppConfiguracao.diretorioCompletoConfiguracao ) ) {
                // Instancia um novo objeto
                configuracao = new AppConfiguracao();
            
                // Setando como padrão o "localhost" e porta "3306"
                configuracao.Db_porta_mysql = "3306";
                configuracao.Db_servidor    = "localhost";
                configuracao.DiretorioLog   = Path.Combine( Application.StartupPath, "Logs" );
                configuracao.DiretorioScript= Path.Combine( Application.StartupPath, "SQL" );
            
                configuracao.Tema_App = "DevExpress Style";
                configuracao.Imagem_aplicacao =  string.Empty;
                configuracao.Image_layout = ImageLayout.None;
        
                // This entry mirrors Db_servidor and Db_porta_mysql, so the one-entry copy on load
                // keeps them unchanged.
                configuracao.ListaConexoes.Add( new Conexoes
                                               {
                                                   Servidor = "localhost",
                                                   Porta = "3306"
                                               }
                                              );
                
                configuracao.DirRelatorio = Path.Combine( Application.StartupPath, "Relatorio" );
                configuracao.DirBKP = Path.Combine( Application.StartupPath, "Backup" );
                // Both DFe folders default to the startup folder itself, not to a subfolder.
                configuracao.DirVerificarSeqDFe = Application.StartupPath;
                configuracao.DirArmazenamentoDFe = Application.StartupPath;
                configuracao.DirDanfe = Path.Combine( Application.StartupPath, "DANFE" );
                configuracao.GerarDANFEDACTE = false;
                configuracao.TempoVerificarDownload = 0;
                
                // Salva o arquivo de configuração
                configuracao.Salvar();
            }
            
            // Carrega o arquivo de configuração
            configuracao = LerArquivoConfiguracao<AppConfiguracao> ( AppConfiguracao.diretorioCompletoConfiguracao ) ?? configuracao;

            
            // Verifica se a configuracao foi carregada
            if ( configuracao != null ) {
            
                // Verifica se servidor foi configurado
                bool servidorNulo = Utilitario.StringIsNullOrEmptyOrWhiteSpace( configuracao.Db_servidor );
                // A null result here means a blank server. This check runs before the
                // one-connection copy below, so it tests the value read from the file. Callers
                // also get null when reading a file that already existed fails.
                if ( servidorNulo ) {
                    return null;
                }
            
                // Verfica se tem mais que uma conexão
                if ( configuracao.ListaConexoes.Count > 1 ) {
                }
                else { // Caso tenha apenas uma passa eles para variaveis antigas
                    // Percorre a lista de conexões
                    foreach ( Conexoes conexao in configuracao.ListaConexoes ) {
                        // Defini as variáveis iniciais do arquivo antigo
                        configuracao.Db_servidor = conexao.Servidor;
                        // This runs only when the list holds zero or one entry. With one, its
                        // server and port overwrite Db_servidor and Db_porta_mysql. With none, the
                        // values read from the file stay. With two or more, nothing is copied.
                        configuracao.Db_porta_mysql = conexao.Porta;
                    }
                }
            }
            
            // Retorna a configuração lida
            return configuracao;
        }
        
        #endregion

        
        #region Propriedades Raiz
        
        /// <summary>
        /// Define ou retorna o diretório de logs
        /// </summary>
        public string DiretorioLog{
            get { 
                return _diretorioLog; 
            }
            set { 
                _diretorioLog = value; 
            }
        }
        
        /// <summary>
        /// Define ou retorna o diretório de scripts SQL
        /// </summary>
        public string DiretorioScript{
            get { 
                return _diretorioScript; 
            }
            set { 
                _diretorioScript = value; 
            }
        }
        
        /// <summary>
        /// Define ou retorna o servidor ao qual a aplicação deve se conectar
        /// </summary>
        public string Db_servidor{
            get { 
                return _db_servidor; 
            }
            set { 
                _db_servidor = value; 
            }
        }
        
        /// <summary>
        /// Define ou retorna a porta de conexão com o MySQL
        /// </summary>
        public string Db_porta_mysql{
            get { 
                return _db_porta_mysql; 
            }
            set { 
                _db_porta_mysql = value; 
            }
        }
        
        /// <summary>
        /// Define ou retorna a conexão com banco
        /// </summary>
        public string StringConexaoSemBanco
        {
            get{
                // This is a template for string.Format with {0} server, {1} user and {2} password.
                // The single quotes let the password hold a semicolon.
                return @"server={0};User Id={1};password='{2}';";
            }
        }
        
        /// <summary>
        /// String de conexão com o database
        /// </summary>
        public string StringConexaoComBanco
        {
            get{
                return @"server={0};User Id={1};password='{2}';database={3}";
            }
        }
        
        /// <summary>
        /// String de conexão com o database
        /// </summary>
        public string StringConexaoComBancoPorta
        {
            get{
                // For example, string.Format(StringConexaoComBancoPorta, "localhost", "3306",
                // Db_usuario, Db_senha, Db_nome) gives server=localhost;Port=3306;User
                // Id=welletra;password='...';database=welletra.
                return @"server={0};Port={1};User Id={2};password='{3}';database={4}";
            }
        }
        
        /// <summary>
        /// String de conexão com o database
        /// </summary>
        public string StringConexaoSemBancoPorta
        {
            get{
                return @"server={0};Port={1};User Id={2};password='{3}';";
            }
        }

        /// <summary>
        /// Obtém o usuário de conexão com o banco de dados
        /// </summary>
        public string Db_usuario
        {
            // Getter-only members are never written to the config file by XmlSerializer; the same
            // holds for Db_senha, Db_nome and the connection-string templates.
            get { return "welletra"; }
        }
        
        /// <summary>
        /// Obtém a senha de conexão com o banco de dados
        /// </summary>
        public string Db_senha
        {
            get { return "SENHA_PLACEHOLDER"; }
        }
        
        /// <summary>
        /// Obtém o nome do banco de dados
        /// </summary>
        public string Db_nome
        {
            get { return "welletra";  }
        }
        #endregion Propriedades Raiz

        
        #region Propriedades Aparencia
        
        public string Tema_App{
            get { 
                return _tema_App; 
            }
            set { 
                _tema_App = value; 
            }
        }
        public string Imagem_aplicacao{
            get { 
                return _imagem_aplicacao; 
            }
            set { 
                _imagem_aplicacao = value; 
            }
        }
        public ImageLayout Image_layout{
            get { 
                return _image_layout; 
            }
            set { 
                _image_layout = value; 
            }
        }

        #endregion

        #region Propriedades DalneBex

        public string DirRelatorio{
            get { 
                return _dirRelatorio; 
            }
            set { 
                _dirRelatorio = value; 
            }
        }
        public string DirBKP{
            get { 
                return _dir_bkp; 
            }
            set { 
                _dir_bkp = value; 
            }
        }
        public string DirVerificarSeqDFe
        {
            get
            {
                return _dir_verificar_seq_dfe;
            }
            set
            {
                _dir_verificar_seq_dfe = value;
            }
        }
        public string DirArmazenamentoDFe
        {
            get
            {
                return _dir_armazenamento_dfe;
            }
            set
            {
                _dir_armazenamento_dfe = value;
            }
        }

        /// <summary>
        /// Being public and read/write, this is written into the config file, so Configuracao must
        /// be serializable by XmlSerializer, or both saving and loading fail and are only logged.
        /// </summary>
        public Configuracao Parametro
        {
            get
            {
                return parametro;
            }

            set
            {
                parametro = value;
            }
        }

        #endregion         

        public string DirDanfe
        {
            get
            {
                return _dir_danfe;
            }

            set
            {
                _dir_danfe = value;
            }
        }

        public Boolean GerarDANFEDACTE
        {
            get
            {
                return _GerarDANFEDACTE;
            }

            set
            {
                _GerarDANFEDACTE = value;
            }
        }

        public Int32 TempoVerificarDownload
        {
            get
            {
                return _TempoVerificarDownload;
            }

            set
            {
                _TempoVerificarDownload = value;
            }
        }

        #region Metodos

        /// <summary>
        /// Salva as configurações atuais da aplicação no arquivo de configurações
        /// </summary>
        public void Salvar()
        {
            SalvarConfiguracao<AppConfiguracao>( AppConfiguracao.diretorioCompletoConfiguracao, this );
        }
        
        /// <summary>
        /// Salva o objeto informado na propriedade <paramref name="objeto"/> como um arquivo xml
        /// </summary>
        /// <typeparam name="T"> 
        /// Tipo genérico onde devera ser criado o novo objeto a partir do arquivo xml informado 
        /// </typeparam>
        /// <param name="arquivo"> 
        /// Nome completo do arquivo onde será salvo o arquivo xml 
        /// </param>
        /// <param name="objeto"> 
        /// Objeto que estará sendo serializado 
        /// </param>
        /// <param name="append"> 
        /// Se setado como <c>true</c> salva as alterações em um arquivo já existente, caso contrário setado como <c>false</c>, cria um novo arquivo 
        /// </param>
        private void SalvarConfiguracao<T>( string arquivo, T objeto, bool append = false ) where T : new()
        {
            TextWriter tw =  null;
            try {
                XmlSerializer ser = new XmlSerializer( typeof( T ) );
                // Salvar always passes append as false, so the file is overwritten; appending
                // would leave two XML documents in one file and the next read would fail.
                // Encoding.Default must match the encoding the reader uses.
                tw = new StreamWriter ( arquivo, append, Encoding.Default );
                
                ser.Serialize( tw, objeto );
            }
            catch ( Exception ex ) {
                // Errors are only logged, and Salvar returns normally either way, so its caller
                // cannot tell that nothing was saved.
                Utilitario.Log( string.Format( "Ocorreu um erro ao salvar a configuracao. Detalhes: {0}", ex.ToString() ), true );
                return;
            }
            finally {
                // Closing in finally releases the file even when serialization throws, so a later
                // read or save of the same file is not blocked by this writer.
                if ( tw != null ) tw.Close();
            }
        }

        /// <summary>
        /// Recupera o objeto informado na propriedade <paramref name="objeto"/> através de um arquivo xml
        /// </summary>
        /// <typeparam name="T"> 
        /// Tipo genérico onde devera ser criado o novo objeto a partir do arquivo xml informado 
        /// </typeparam>
        /// <param name="arquivo"> 
        /// Diretório onde esta localizado o arquivo xml a ser desserializado 
        /// </param>
        /// <returns>
        /// Um objeto do tipo genérico <typeparamref name="T"/>
        /// </returns>
        private static T LerArquivoConfiguracao<T>( string arquivo ) where T : new()
        {
            TextReader tr = null;
            try {
                XmlSerializer ser = new XmlSerializer( typeof( T ) );
                // This must use the same encoding as the writer, or non-ASCII characters in folder
                // names come back changed.
                tr = new StreamReader ( arquivo, Encoding.Default );

                return ( T ) ser.Deserialize( tr );
            }
            catch ( Exception ex ) {
                Utilitario.Log( string.Format( "Ocorreu um erro ao ler o arquivo de configuração. Detalhes: {0}", ex.ToString() ), true );
                // For a class, default(T) is null; CarregarConfiguracao then returns the defaults
                // it has just built, or null when the file already existed.
                return default(T);
                }
            finally {
                if ( tr != null ) tr.Close();
            }
        }            
        
        #endregion

    }
}
