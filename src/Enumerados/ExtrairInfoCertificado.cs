/*
 * Selects which item to extract from certificate data: CNPJ, RazaoSocial or UF.
 */
namespace DalneBex.Enumerados
{
    public enum ExtrairInfoCertificado
    {
        Cnpj = 0,
        RazaoSocial = 1,
        UF = 2             
    }
}
