namespace DalneBex.Enumerados
{
    /// <summary>
    /// Tipo de operação 
    /// </summary>
    public enum TipoOperacao
    {
        /// <summary>
        /// Entrada is 0, so it is default(TipoOperacao) for an unset field.
        /// </summary>
        Entrada = 0,
        Saida = 1
    }
}
