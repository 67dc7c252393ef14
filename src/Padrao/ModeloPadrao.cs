using System;
using DalneBex.Modelos;

namespace DalneBex.Padrao
{
    /// <summary>
    /// Classe base dos modelos, com os dados de auditoria comuns às tabelas
    /// </summary>
    public abstract class ModeloPadrao
    {
        public int Id { get; set; }
        public string Observacao { get; set; }
        public bool Inativo { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime DataAlteracao { get; set; }
        public Usuario UsuarioInclusao { get; set; }
        public Usuario UsuarioAlteracao { get; set; }

        /// <summary>
        /// Insere o modelo quando ainda não tem Id, senão atualiza, pelo DAO DalneBex.ModelosDAO.[Modelo]DAO
        /// </summary>
        public T Salvar<T>()
        {
            Type tipoDAO = Type.GetType(string.Format("DalneBex.ModelosDAO.{0}DAO", this.GetType().Name), true);
            ModeloPadraoDAO dao = Activator.CreateInstance(tipoDAO) as ModeloPadraoDAO;

            if (this.Id == 0)
                return dao.Inserir<T>((T)(object)this);

            return dao.Atualizar<T>((T)(object)this);
        }
    }
}
