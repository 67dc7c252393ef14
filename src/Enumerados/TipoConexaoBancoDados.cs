/*
 * Selects how DefinirConexao builds the connection: with the database, without it, or for user
 * creation.
 */
namespace DalneBex.Enumerados
{
    public enum TipoConexaoBancoDados
    {
        ComBancoDados,
        SemBancoDados,
        CriarUsuario
    }
}
