namespace DalneBex.Enumerados
{
    /// <summary>
    /// Situação do DF-e: 
    /// </summary>
    public enum SituacaoDFe
    {
        /// <summary>
        /// Values start at 1, so a default of 0 matches no member.
        /// </summary>
        Uso_autorizado_no_momento_da_consulta = 1,
        Uso_denegado = 2,
        NF_e_cancelada = 3
    }
}
