using System.Collections.Generic;
using System.Linq;

namespace DalneBex.Padrao
{
    /// <summary>
    /// Classe base dos DAOs dos modelos
    /// </summary>
    public abstract class ModeloPadraoDAO
    {
        protected string dmlSQL { get; set; }

        public abstract T Inserir<T>(T modelo);

        public abstract T Atualizar<T>(T modelo);

        public abstract T Deletar<T>(T modelo, bool update = false);

        public abstract List<T> Listar<T>(string filtro);

        /// <summary>
        /// Retorna o primeiro registro da consulta ou o valor padrão quando não há registro
        /// </summary>
        public virtual T Selecionar<T>(string filtro)
        {
            return Listar<T>(filtro).FirstOrDefault();
        }

        public virtual List<object> ListarObjetos(string filtro)
        {
            return Listar<object>(filtro);
        }
    }
}
