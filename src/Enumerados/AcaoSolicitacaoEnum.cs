/*
 * Names the actions a request can ask for, as lowercase identifiers.
 */
namespace DalneBex.Enumerados
{
    public enum AcaoSolicitacaoEnum
    {
        baixarnfecontracnpj,
        baixarnfce,
        verificardiretoriodfe,
        xmlbaixados,
        listarcertificados,
        frmutilitarios
    }
}
