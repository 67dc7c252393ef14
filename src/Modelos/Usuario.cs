/*
 * A user with login, password and group; tests expect Senha to come back as the Criptografar hash.
 */
using DalneBex.Padrao;

namespace DalneBex.Modelos
{
    public class Usuario : ModeloPadrao
    {
        public string Nome { get; set; }
        public string Login { get; set; }
        public string Senha { get; set; }
        public GrupoUsuario GrupoUsuario { get; set; }
    }
}
