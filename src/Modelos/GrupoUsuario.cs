/*
 * A user group, identified by Nome, plus ModeloPadrao's audit fields.
 */
using DalneBex.Padrao;

namespace DalneBex.Modelos
{
    public class GrupoUsuario : ModeloPadrao
    {
        public string Nome { get; set; }
    }
}
