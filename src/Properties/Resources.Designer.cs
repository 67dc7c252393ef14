namespace DalneBex.Properties {
    using System;
    
    
    /// <summary>
    ///   Uma classe de recurso fortemente tipado, para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Essa classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str, ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache utilizada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DalneBex.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos que usam essa classe de recurso fortemente tipada.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CALL RotinaAdaptacaoDB();.
        /// </summary>
        public static string AdaptarBancoDeDados {
            get {
                return ResourceManager.GetString("AdaptarBancoDeDados", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CREATE TABLE ConsultaAvisoObrigacao ( /// Codigo INT NOT NULL AUTO_INCREMENT, /// GrupoObrigacao INT, /// InscricaoEmpresa VARCHAR(14), /// Periodicidade INT, /// Dia INT, /// Mes INT, /// Ano VARCHAR(4), /// Observacao TEXT, /// TipoMensagem INT, /// DataCriacao DATETIME, /// DataAtualizacao DATETIME, /// UsuarioAlteracao INT, /// PRIMARY KEY (Codigo) /// );.
        /// </summary>
        public static string ConsultaAvisoObrigacao {
            get {
                return ResourceManager.GetString("ConsultaAvisoObrigacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CREATE TABLE AcessoMenu (
        ///    Codigo INT NOT NULL AUTO_INCREMENT,
        ///      /// Grupo INT,
        ///      /// Menu INT,
        ///      /// UsuarioAlteracao INT,
        ///      /// PRIMARY KEY (Codigo)
        ///      /// );.
        /// </summary>
        public static string CreateAcessoMenu {
            get {
                return ResourceManager.GetString("CreateAcessoMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CREATE TABLE CargoFuncionario ( /// Codigo INT NOT NULL AUTO_INCREMENT, /// Nome VARCHAR(30), /// NomeResumido VARCHAR(5), /// CodigoSCI VARCHAR(8), /// NivelCargo VARCHAR(30), /// DataCriacao DATETIME, /// DataAtualizacao DATETIME, /// UsuarioAlteracao INT /// );.
        /// </summary>
        public static string CreateCargoFuncionario {
            get {
                return ResourceManager.GetString("CreateCargoFuncionario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CREATE TABLE Certificado ( /// Codigo INT NOT NULL AUTO_INCREMENT, /// CnpjTitular VARCHAR(14), /// NomeTitular VARCHAR(255), /// Caminho VARCHAR(255), /// CodigoAutorizacao VARCHAR(255), /// CodigoArmazenamento VARCHAR(255), /// /// DataValidade DATETIME, /// DataExpiracao DATETIME, /// /// NumeroSerie VARCHAR(255), /// Ativo TINYINT, /// DataCriacao DATETIME, /// DataAtualizacao DATETIME, /// UsuarioAlteracao  VARCHAR(255), /// /// PRIMARY KEY (Codigo) /// );.
        /// </summary>
        public static string CreateCertificado {
            get {
                return ResourceManager.GetString("CreateCertificado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CREATE TABLE Cidade ( /// Codigo INT NOT NULL AUTO_INCREMENT, /// Nome VARCHAR(255), /// NomeResumido VARCHAR(5), /// UnidadeFederativa INT, /// Ativo TINYINT, /// DataCriacao DATETIME, /// DataAtualizacao DATETIME, /// UsuarioAlteracao INT, /// PRIMARY KEY (Codigo) /// );.
        /// </summary>
        public static string CreateCidade {
            get {
                return ResourceManager.GetString("CreateCidade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CREATE TABLE Configuracao ( /// Codigo INT NOT NULL AUTO_INCREMENT, /// Key1 VARCHAR(255), /// Value1 VARCHAR(255), /// Key2 VARCHAR(255), /// Value2 VARCHAR(255), /// Key3 VARCHAR(255), /// Value3 VARCHAR(255), /// Key4 VARCHAR(255), /// Value4 VARCHAR(255), /// Key5 VARCHAR(255), /// Value5 VARCHAR(255), /// DataCriacao DATETIME, /// DataAtualizacao DATETIME, /// UsuarioAlteracao INT, /// PRIMARY KEY (Codigo) /// );.
        /// </summary>
        public static string CreateConfiguracao {
            get {
                return ResourceManager.GetString("CreateConfiguracao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a SET autocommit = OFF;
        ///
        ///
        ///-----------------------------------------------------------------------------------
        ///-- Configuracao
        ///-----------------------------------------------------------------------------------
        ///ALTER TABLE DalneBex.Configuracao ADD UNIQUE INDEX CODIGO_UNIQUE (Codigo ASC);
        ///
        ///
        ///-----------------------------------------------------------------------------------
        ///-- Log
        ///-----------------------------------------------------------------------------------
        ///ALTER TABLE DalneBex.Log 
        ///ADD CONSTRAINT `FK_Log_UsuarioAlteracao`
        ///  FOREIGN KEY (UsuarioAlteracao)
        ///  REFERENCES DalneBex.Usuario (Codigo)
        ///  ON DELETE NO ACTION
        ///  ON UPDATE NO ACTION;
        ///
        ///
        ///
        ///-----------------------------------------------------------------------------------
        ///-- Version
        ///----------------------------------------------- [o restante da cadeia de caracteres foi truncado]&quot;;.
        /// </summary>
        public static string CreateConstraints {
            get {
                return ResourceManager.GetString("CreateConstraints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CREATE TABLE DFeBaixado (
        ///    Codigo INT NOT NULL AUTO_INCREMENT,
        ///      /// TipoDocumento INT,
        ///      /// Modelo VARCHAR(2),
        ///      /// TipoDoc VARCHAR(15),
        ///      /// Operacao INT,
        ///      /// UltNSU VARCHAR(20),
        ///      /// MaxNSU VARCHAR(20),
        ///      /// cStat INT,
        ///      /// xMotivo VARCHAR(100),
        ///      /// NumeroDocumento INT,
        ///      /// CnpjEmit VARCHAR(14),
        ///      /// NSU VARCHAR(20),
        ///      /// Schema VARCHAR(30),
        ///      /// ChaveAcesso VARCHAR(44),
        ///      /// Nome VARCHAR(100),
        ///      /// SerieDocumento INT,
        ///      /// DataEmissao DATETIME,
        ///      /// Valor DOUBLE,
        ///     [o restante da cadeia de caracteres foi truncado]&quot;;.
        /// </summary>
        public static string CreateDFeBaixado {
            get {
                return ResourceManager.GetString("CreateDFeBaixado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CREATE TABLE Empresa ( /// Codigo VARCHAR(14) NOT NULL, /// FoneIE VARCHAR(14), /// FoneCliente VARCHAR(14), /// RazaoSocial VARCHAR(50), /// Endereco VARCHAR(50), /// Bairro VARCHAR(30), /// CEP VARCHAR(8), /// Cidade INT, /// UnidadeFederativa INT, /// Tributacao INT, /// Porte INT, /// IniAtividade DATETIME, /// DataCriacao DATETIME, /// DataAtualizacao DATETIME, /// UsuarioAlteracao INT, /// Email VARCHAR(50), /// Num2 VARCHAR(6), /// CodMun INT, /// NumeroToken INT, /// Token VARCHAR(32), /// TipoToken INT, /// NumeroLastInteracaoSEF INT, /// /// PRIMARY KEY (Codigo) /// );.
        /// </summary>
        public static string CreateEmpresa {
            get {
                return ResourceManager.GetString("CreateEmpresa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CREATE TABLE Feriado ( /// Codigo INT NOT NULL AUTO_INCREMENT, /// Cidade INT, /// Mes INT, /// Dia INT, /// Descricao VARCHAR(255), /// Nivel INT, /// Tipo INT, /// Ativo TINYINT, /// PRIMARY KEY (Codigo) /// );.
        /// </summary>
        public static string CreateFeriado {
            get {
                return ResourceManager.GetString("CreateFeriado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CREATE TABLE Funcionario ( /// Codigo INT NOT NULL AUTO_INCREMENT, /// Cargo INT, /// CpfCnpj VARCHAR(14), /// Nome VARCHAR(100), /// DataCriacao DATETIME, /// DataAtualizacao DATETIME, /// UsuarioAlteracao INT, /// PRIMARY KEY (Codigo) /// );.
        /// </summary>
        public static string CreateFuncionario {
            get {
                return ResourceManager.GetString("CreateFuncionario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CREATE TABLE GrupoObrigacao ( /// Codigo INT NOT NULL AUTO_INCREMENT, /// Nome VARCHAR(50), /// Descricao TEXT, /// Ativo TINYINT, /// DataCriacao DATETIME, /// DataAtualizacao DATETIME, /// UsuarioAlteracao INT, /// PRIMARY KEY (Codigo) /// );.
        /// </summary>
        public static string CreateGrupoObrigacao {
            get {
                return ResourceManager.GetString("CreateGrupoObrigacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CREATE TABLE GrupoUsuario ( /// Codigo INT NOT NULL AUTO_INCREMENT, /// Nome VARCHAR(30), /// Descricao VARCHAR(500), /// Ativo TINYINT, /// DataCriacao DATETIME, /// DataAtualizacao DATETIME, /// UsuarioAlteracao INT, /// PRIMARY KEY (Codigo) /// );.
        /// </summary>
        public static string CreateGrupoUsuario {
            get {
                return ResourceManager.GetString("CreateGrupoUsuario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CREATE TABLE LogCaptcha (
        ///    Codigo INT NOT NULL AUTO_INCREMENT,
        ///      /// Imagem VARCHAR(10),
        ///      /// Entrada VARCHAR(5),
        ///      /// DataCriacao DATETIME,
        ///      /// DataAtualizacao DATETIME,
        ///      /// UsuarioAlteracao INT,
        ///      /// PRIMARY KEY (Codigo)
        ///      /// );.
        /// </summary>
        public static string CreateLogCaptcha {
            get {
                return ResourceManager.GetString("CreateLogCaptcha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CREATE TABLE Menu ( /// Codigo INT NOT NULL AUTO_INCREMENT, /// Descricao VARCHAR(50), /// SubGrupo INT, /// NomeForm VARCHAR(255), /// NomeFormFinal VARCHAR(255), /// Codigo_V12 INT, /// UsuarioAlteracao INT, /// PRIMARY KEY (Codigo) /// );.
        /// </summary>
        public static string CreateMenu {
            get {
                return ResourceManager.GetString("CreateMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CREATE TABLE Obrigacao ( /// Codigo INT NOT NULL AUTO_INCREMENT, /// GrupoObrigacao INT, /// Nome VARCHAR(255), /// Descricao TEXT, /// DataCriacao DATETIME, /// DataAtualizacao DATETIME, /// UsuarioAlteracao INT, /// PRIMARY KEY (Codigo) /// );.
        /// </summary>
        public static string CreateObrigacao {
            get {
                return ResourceManager.GetString("CreateObrigacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CREATE TABLE PerfilPerfilItem ( /// Codigo INT NOT NULL AUTO_INCREMENT, /// GrupoUsuario INT, /// Submenu INT, /// Operacao INT, /// Status INT, /// UsuarioAlteracao INT, /// PRIMARY KEY (Codigo) /// );.
        /// </summary>
        public static string CreatePerfilPerfilItem {
            get {
                return ResourceManager.GetString("CreatePerfilPerfilItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CREATE TABLE RegimeEmpresa ( /// Codigo INT NOT NULL AUTO_INCREMENT, /// Empresa VARCHAR(14), /// Regime INT, /// DataInicial DATETIME, /// DataFinal DATETIME, /// DataCriacao DATETIME, /// DataAtualizacao DATETIME, /// UsuarioAlteracao INT, /// PRIMARY KEY (Codigo) /// );.
        /// </summary>
        public static string CreateRegimeEmpresa {
            get {
                return ResourceManager.GetString("CreateRegimeEmpresa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CREATE TABLE RetornoWS (
        ///    Codigo INT NOT NULL AUTO_INCREMENT,
        ///      /// TipoDocumento INT,
        ///      /// Requisicao LONGTEXT,
        ///      /// Resposta LONGTEXT,
        ///      /// DataRequisicao DATETIME,
        ///      /// DataResposta DATETIME,
        ///      /// CpfCnpj VARCHAR(14),
        ///      /// Sucesso TINYINT,
        ///      /// Resultado INT,
        ///      /// Erros INT,
        ///      /// DataCriacao DATETIME,
        ///      /// DataAtualizacao DATETIME,
        ///      /// UsuarioAlteracao INT,
        ///      /// PRIMARY KEY (Codigo)
        ///      /// );.
        /// </summary>
        public static string CreateRetornoWS {
            get {
                return ResourceManager.GetString("CreateRetornoWS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CREATE TABLE ScriptAdaptacao ( /// Codigo INT NOT NULL AUTO_INCREMENT, /// Versao INT, /// Descricao TEXT, /// SQL longtext, /// ExecutarPara INT, /// StatusScript INT, /// TipoScript INT, /// DataCriacao DATETIME, /// DataAtualizacao DATETIME, /// UsuarioAlteracao INT, /// PRIMARY KEY (Codigo) /// );.
        /// </summary>
        public static string CreateScriptAdaptacao {
            get {
                return ResourceManager.GetString("CreateScriptAdaptacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CREATE TABLE Usuario ( /// Codigo INT NOT NULL AUTO_INCREMENT, /// Funcionario INT, /// GrupoUsuario INT, /// Login VARCHAR(30), /// SenhaCriptografada VARCHAR(32), /// StatusUsuario INT, /// ChaveRecupera VARCHAR(10), /// Email VARCHAR(30), /// DataCriacao DATETIME, /// DataAtualizacao DATETIME, /// UsuarioAlteracao INT, /// PRIMARY KEY (Codigo) /// );.
        /// </summary>
        public static string CreateUsuario {
            get {
                return ResourceManager.GetString("CreateUsuario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa um recurso localizado do tipo System.Byte[].
        /// </summary>
        public static byte[] ExmploArquivoAdaptacao {
            get {
                object obj = ResourceManager.GetObject("ExmploArquivoAdaptacao", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa um recurso localizado do tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap filtrar_periodo {
            get {
                object obj = ResourceManager.GetObject("filtrar_periodo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Arquivos (*.PFX)|*.pfx;*..
        /// </summary>
        public static string FiltroArquivoCertificadoDigital {
            get {
                return ResourceManager.GetString("FiltroArquivoCertificadoDigital", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Arquivos (*.XML)|*.xml;*..
        /// </summary>
        public static string FiltroArquivoNFeDANFE {
            get {
                return ResourceManager.GetString("FiltroArquivoNFeDANFE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa um recurso localizado do tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap information_bola_azul {
            get {
                object obj = ResourceManager.GetObject("information_bola_azul", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa um recurso localizado do tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap welletra_img_app {
            get {
                object obj = ResourceManager.GetObject("welletra_img_app", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa um recurso localizado do tipo System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap question_bola_azul {
            get {
                object obj = ResourceManager.GetObject("question_bola_azul", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Documento {0} inválido..
        /// </summary>
        public static string validacaoDocumentoInvalido {
            get {
                return ResourceManager.GetString("validacaoDocumentoInvalido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Modelo {0} não disponível para download..
        /// </summary>
        public static string validacaoModeloNaoDisponivel {
            get {
                return ResourceManager.GetString("validacaoModeloNaoDisponivel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a O campo &apos;{0}&apos; não pode ser nulo ou zero..
        /// </summary>
        public static string validacaoPreechimentoZerado {
            get {
                return ResourceManager.GetString("validacaoPreechimentoZerado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a O campo &apos;{0}&apos; não pode ser nulo..
        /// </summary>
        public static string validacaoPreenchimento {
            get {
                return ResourceManager.GetString("validacaoPreenchimento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a O campo &apos;{0}&apos; está incorreto?.
        /// </summary>
        public static string validacaoPreenchimentoIncorreto {
            get {
                return ResourceManager.GetString("validacaoPreenchimentoIncorreto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a O campo &apos;{0}&apos; está inválido. O valor deve ser maior que zero..
        /// </summary>
        public static string validacaoValorMenor {
            get {
                return ResourceManager.GetString("validacaoValorMenor", resourceCulture);
            }
        }
    }
}
