namespace DalneBex.Enumerados
{
    /// <summary>
    /// Modelos: 
    /// 55 NF-e; 
    /// 01 NF; 
    /// 1B Nota Fiscal Avulsa;
    /// 04 NF de Produtor; 
    /// 06 NF/SF; 
    /// 07 NFS; 
    /// 08 CTe; 
    /// 29 CTeOs; 
    /// 8B Conta de Telecom; 
    /// 09 EPEC; 
    /// 11 NF-SAT; 
    /// 13 NFAg; 
    /// e 21 NFS
    /// </summary>
    public enum ModeloDFeExtenso : int
    {
        /// <summary>
        /// Values are the two-digit model codes in an access key's MODELO field, e.g. NFCe = 65.
        /// </summary>
        NFe = 55,
        NFCe = 65,
        CTe = 57,
        MDFe = 58
    }
}
