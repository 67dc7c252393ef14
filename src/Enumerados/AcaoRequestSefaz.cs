/*
 * Names the SEFAZ request actions; Nenhum means no action.
 */
namespace DalneBex.Enumerados
{
    public enum AcaoRequestSefaz
    {
        AcaoNFeDistribuicaoDFe,
        AcaoNfeStatusServico2,
        AcaoNfeConsultaDest,
        Nenhum
    }
}
