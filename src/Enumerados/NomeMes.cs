/*
 * Month names carry their numbers 1 to 12, so casting to int gives the month number; Nenhum (0)
 * means no month.
 */
namespace DalneBex.Enumerados
{
    public enum NomeMes : int
    {
        Nenhum  = 0,
        Janeiro = 1,
        Fevereiro = 2,
        Março = 3,
        Abril = 4,
        Maio = 5,
        Junho = 6, 
        Julho = 7,
        Agosto = 8,
        Setembro = 9,
        Outubro = 10,
        Novembro = 11,
        Dezembro = 12
    }
}
