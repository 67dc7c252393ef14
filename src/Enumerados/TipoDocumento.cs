/*
 * Document kinds by numeric value, from CPF (0) to CEP (4).
 */
namespace DalneBex.Enumerados
{
    public enum TipoDocumento
    {
        CPF = 0,
        CNPJ = 1,
        IE = 2,
        RG = 3,
        CEP = 4
    }
}
