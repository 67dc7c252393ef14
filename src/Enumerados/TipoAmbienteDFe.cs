namespace DalneBex.Enumerados
{
    /// <summary>
    /// Tipo de Ambiente
    /// 1 - Produção
    /// 2 - Homologação
    /// </summary>
    public enum TipoAmbienteDFe
    {
        /// <summary>
        /// Erro = 0 is the default for an unset value; 1 and 2 follow the list above.
        /// </summary>
        Erro = 0,
        Producao = 1,
        Homologacao = 2
    }
}
