/*
 * A city record with name, state and IBGE code, plus ModeloPadrao's audit fields.
 */
using DalneBex.Padrao;

namespace DalneBex.Modelos
{
    public class Cidade : ModeloPadrao
    {
        public string Nome { get; set; }
        public string Uf { get; set; }
        public int CodigoIbge { get; set; }
    }
}
