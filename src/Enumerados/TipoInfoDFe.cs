namespace DalneBex.Enumerados
{
    //UF(2) AAMM(4) CNPJ(14) MODELO(2) SERIE (3) NUMERONF(9) TIPOEMISSAO(1) CODIGONF(8) DIGITOVERIFICADOR(1). Total de NFE (44) caracteres
    //UF(2) AAMM(4) CNPJ(14) MODELO(2) SERIE (3) NUMERONF(9) TIPOEMISSAO(1) CODIGONF(8) DIGITOVERIFICADOR(1). Total de CTE e MDFE (44) caracteres
    public enum TipoInfoDFe
    {
        /// <summary>
        /// Widths add up to 2+4+14+2+3+9+1+8+1 = 44 characters.
        /// </summary>
        UF = 0,                 //2 caracteres
        AAMM = 1,               //4 caracteres
        CNPJ = 2,               //14 caracteres
        MODELO = 3,             //2 caracteres (Modelos: 55 NF-e; 01 NF; 1B Nota Fiscal Avulsa; 04 NF de Produtor; 06 NF/SF; 07 NFS; 08 CTe; 29 CTeOs; 8B Conta de Telecom; 09 EPEC; 11 NF-SAT; 13 NFAg; e 21 NFS)
        SERIE = 4,              //3 caracteres
        NUMERONOTAFISCAL = 5,   //9 caracteres
        TIPOEMISSAO = 6,        //1 caracteres (1 Normal; 2 Normal FS;)
        CODIGONOTAFISCAL = 7,   //8 caracteres
        DIGITOVERIFICADOR = 8,   //1 caracteres
        /// <summary>
        /// Has no width of its own; it stands for the whole 44-character key.
        /// </summary>
        CHAVEACESSO = 9
    }
}
