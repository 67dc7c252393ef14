namespace DalneBex.Utilitarios {
    
    using DalneBex.Modelos;
    
    public static class AppInfo
    {
        /// <summary>
        /// This is null until assigned, and CarregarConfiguracao may return null.
        /// </summary>
        public static AppConfiguracao Configuracao { get; set; }
        public static DalneBex.Modelos.Usuario UsuarioLogado { get; set; }
        public static int VersaoBancoDados = 19;
        // Altera sempre que tiver uma alteração no Banco de dados
    }
}
