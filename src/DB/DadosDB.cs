using System;

namespace DalneBex.DB
{
    /// <summary>
    /// Atributo para informações da tabela no banco de dados
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)]
    public class DadosDB : Attribute
    {
        /// <summary>
        /// Several may be applied to one type, each naming a table.
        /// </summary>
        public string NomeTabela;

        public DadosDB()
        { }
    }
}
