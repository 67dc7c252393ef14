/*
 * Reads dfe_baixado_evento rows from the configured schema into DFeBaixadosEvento objects,
 * optionally narrowed by a raw WHERE fragment. Any exception is logged and turned into an empty
 * list, and the connection is closed in every case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using DalneBex.Utilitarios;
using DalneBex.DB;
using DalneBex.Modelos;

namespace DalneBex.ModelosDAO
{
    public class DFeBaixadosEventoDAO
    {
        /// <summary>
        /// T has to be DFeBaixadosEvento or a base type; for any other T, OfType drops every row
        /// and the result is empty.
        /// </summary>
        public List<T> Listar<T>(string filtro)
        {
            MySqlConnection conexao = new ConexaoDB().Conexao;
            try
            {
                conexao.Open();
                IList listar = new List<T>();

                // Needs AppInfo.Configuracao to be loaded; a null configuration throws here,
                // inside the try, so the caller gets an empty list.
                string dmlSQL = string.Format("SELECT id, dfe_baixado_id FROM {0}.dfe_baixado_evento ", AppInfo.Configuracao.Db_nome);
                if (!string.IsNullOrEmpty(filtro))
                    dmlSQL += " WHERE " + filtro;

                MySqlCommand select = new MySqlCommand(dmlSQL, conexao);
                MySqlDataReader query = select.ExecuteReader();
                while (query.Read())
                {
                    DFeBaixadosEvento objeto = new DFeBaixadosEvento();
                    objeto.Id = query.GetInt32("id");
                    objeto.DFeBaixadoId = query.GetInt32("dfe_baixado_id");
                    listar.Add(objeto);
                }
                query.Dispose();
                select.Dispose();

                return listar.OfType<T>().ToList();
            }
            catch (Exception ex)
            {
                Utilitario.Log(string.Format("Ocorreu um problema ao selecionar os eventos do DF-e baixado. Detalhes: {0}", ex.ToString()), true);
                return new List<T>();
            }
            finally
            {
                conexao.Close();
            }
        }
    }
}
