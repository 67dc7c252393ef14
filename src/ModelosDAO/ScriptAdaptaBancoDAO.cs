/*
 * Stores and reads rows of the scriptadaptacao table in the schema named by
 * AppInfo.Configuracao.Db_nome, mapping them to ScriptAdaptaBanco objects. Each write builds its
 * SQL text into the dmlSQL field with string.Format, takes a connection from ConexaoDB, opens it
 * inside try and closes it in finally, so the connection is closed on success and on failure
 * alike. Errors do not reach the caller: they are written with Utilitario.Log and turned into
 * default(T) or an empty list. Selecionar passes straight to the base class, and Deletar uses it
 * to build its return value.
 */
using MySql.Data.MySqlClient;
using DalneBex.DB;
using DalneBex.Modelos;
using DalneBex.Padrao;
using DalneBex.Utilitarios;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace DalneBex.ModelosDAO
{
    /// <summary>
    /// The generic overrides expect T to be ScriptAdaptaBanco itself, because each casts modelo
    /// with as and hands the object back through Convert.ChangeType.
    /// </summary>
    public class ScriptAdaptaBancoDAO : ModeloPadraoDAO
    {

        public ScriptAdaptaBancoDAO()
        {

        }

        /// <summary>
        /// Realiza o insert de um script
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="modelo"></param>
        /// <returns></returns>
        public override T Inserir<T>(T modelo)
        {
            MySqlConnection conn = new ConexaoDB().Conexao;

            try
            {
                // If modelo is not a ScriptAdaptaBanco, script is null and the first property read
                // throws, so the call ends in the catch and returns default(T).
                ScriptAdaptaBanco script = modelo as ScriptAdaptaBanco;

                dmlSQL = string.Format //Adiciona o script no banco de dados
                (@"INSERT INTO {5}.scriptadaptacao(Autor, 
 Motivo, 
 Script, 
 DataCriacao, 
  DataInclusao)
  VALUES({0}, {1}, {2}, {3}, {4});  select last_insert_id();", script.Autor.StringExata(255, false).StringSQL(),
                                 script.Motivo.StringSQL(),
                                 script.Script.StringSQL(),
                                 script.DataCriacao.DateTimeSQL(),
                                 script.DataInclusao.DateTimeSQL(), AppInfo.Configuracao.Db_nome);

                conn.Open();
                MySqlCommand dmlQuery = new MySqlCommand(dmlSQL, conn);
                // Writing the new Id onto the caller's object is what lets later Atualizar and
                // Deletar calls target this row.
                script.Id = Convert.ToInt32(dmlQuery.ExecuteScalar());
                dmlQuery.Dispose();
                // Convert.ChangeType hands back the same object when T is its exact type; a T it
                // cannot convert to throws, and the catch then returns default(T).
                return (T)Convert.ChangeType(script, typeof(T));
            }
            #region catch
            catch (Exception ex)
            {
                Utilitario.Log(string.Format("Ocorreu o seguinte problema da inserção na tabela script_adaptacao. Detalhes: {0}", ex.ToString()), true);
                // Callers see a failure only as default(T), which is null for reference types; the
                // details exist only in the log.
                return default(T);
            }
            #endregion catch
            #region finally
            finally
            {
                conn.Close();
            }
            #endregion finally
        }

        /// <summary>
        /// Realiza a atualização de um script para o banco de dados
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="modelo"></param>
        /// <returns></returns>
        public override T Atualizar<T>(T modelo)
        {
            MySqlConnection conn = new ConexaoDB().Conexao;

            try
            {
                ScriptAdaptaBanco script = modelo as ScriptAdaptaBanco;
                // Every column is rewritten from the object, including both dates, so fields the
                // caller left unset overwrite stored values; the row is matched by script.Id, and
                // an Id with no row updates nothing without raising an error.
                dmlSQL = string.Format
                (@"UPDATE {6}.scriptadaptacao SET 
 Autor = {0}, 
 Motivo = {1}, 
 Script =  {2}, 
 DataCriacao = {3}, 
  DataInclusao = {4} 
 WHERE Id = {5}", script.Autor.StringExata(255, false).StringSQL(),
                                script.Motivo.StringSQL(),
                                script.Script.StringSQL(),
                                script.DataCriacao.DateTimeSQL(),
                                script.DataInclusao.DateTimeSQL(),
                                script.Id, AppInfo.Configuracao.Db_nome);

                conn.Open();
                MySqlCommand dmlQuery = new MySqlCommand(dmlSQL, conn);
                dmlQuery.ExecuteNonQuery();
                dmlQuery.Dispose();
                // Returns the object that was passed in, not a fresh read of the row.
                return (T)Convert.ChangeType(script, typeof(T));
            }
            #region catch
            catch (Exception ex)
            {
                Utilitario.Log(string.Format("Ocorreu o seguinte problema da atualização na tabela script_adaptacao. Detalhes: {0}", ex.ToString()), true);
                return default(T);
            }
            #endregion catch
            #region finally
            finally
            {
                conn.Close();
            }
            #endregion finally
        }

        /// <summary>
        /// Realiza a exclusão do script para o banco de dados
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="modelo"></param>
        public override T Deletar<T>(T modelo, bool update = false)
        {
            MySqlConnection conn = new ConexaoDB().Conexao;

            try
            {
                ScriptAdaptaBanco script = modelo as ScriptAdaptaBanco;
                // The update flag is not read here, so scripts are always removed with DELETE.
                dmlSQL = string.Format
                (@"DELETE FROM {1}.scriptadaptacao WHERE Id = {0}", script.Id, AppInfo.Configuracao.Db_nome);

                conn.Open();
                MySqlCommand dmlQuery = new MySqlCommand(dmlSQL, conn);
                dmlQuery.ExecuteNonQuery();
                dmlQuery.Dispose();
                // The value returned is not the deleted script but the result of Selecionar with
                // an empty filter, converted to T.
                return (T)Convert.ChangeType(this.Selecionar<ScriptAdaptaBanco>(string.Empty), typeof(T));
            }
            #region catch
            catch (Exception ex)
            {
                Utilitario.Log(string.Format("Ocorreu o seguinte problema na exclusão do registro da tabela script_adaptacao. Detalhes: {0}", ex.ToString()), true);
                return default(T);
            }
            #endregion catch
            #region finally
            finally
            {
                conn.Close();
            }
            #endregion finally
        }

        /// <summary>
        /// Reliza a selcao de scripts
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="filtro"></param>
        /// <returns></returns>
        public override T Selecionar<T>(string filtro)
        {
            return base.Selecionar<T>(filtro);
        }

        /// <summary>
        /// Método responsável poro listar os scripts de do banco de dados
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public override List<T> Listar<T>(string filtro)
        {
            MySqlConnection conn = new ConexaoDB().Conexao;

            try
            {
                conn.Open();
                // Items are added through the non-generic IList, which throws when T cannot hold a
                // ScriptAdaptaBanco, so such a T yields an empty list via the catch.
                IList list = new List<T>();
                MySqlCommand dmlQuery = null;
                if (string.IsNullOrEmpty(filtro))
                {
                    dmlQuery = new MySqlCommand(string.Format(@"SELECT Id, Autor, Motivo, Script, DataCriacao, DataInclusao FROM {0}.scriptadaptacao", AppInfo.Configuracao.Db_nome), conn);
                }
                else
                {
                    // filtro is inserted after WHERE as raw SQL text, so callers pass a bare
                    // condition; for example " Id = 3" gives "... FROM schema.scriptadaptacao
                    // WHERE  Id = 3".
                    dmlQuery = new MySqlCommand(string.Format(@"SELECT Id, Autor, Motivo, Script, DataCriacao, DataInclusao FROM {1}.scriptadaptacao WHERE {0}", filtro, AppInfo.Configuracao.Db_nome), conn);
                }
                MySqlDataReader dmlReader = dmlQuery.ExecuteReader();

                while (dmlReader.Read())
                {
                    ScriptAdaptaBanco item = new ScriptAdaptaBanco();
                    item.Id = dmlReader.GetInt32("Id");
                    // GetString throws on a NULL column, so a single NULL Autor, Motivo or Script
                    // makes the whole listing fail and come back empty.
                    item.Autor = dmlReader.GetString("Autor");
                    item.Motivo = dmlReader.GetString("Motivo");
                    item.DataCriacao = dmlReader["DataCriacao"].GetDateTimeDB();
                    item.DataInclusao = dmlReader["DataInclusao"].GetDateTimeDB();
                    item.Script = dmlReader.GetString("Script");
                    list.Add(item);
                }

                dmlReader.Dispose();
                dmlQuery.Dispose();
                return list.OfType<T>().ToList();
            }
            #region catch
            catch (Exception ex)
            {
                Utilitario.Log(string.Format("Ocorreu um problema ao selecionar o objeto. Detalhes: {0}", ex.ToString()), true);
                // An empty list is returned both when no rows match and when any error occurs, so
                // only the log tells the two apart.
                return new List<T>();
            }
            #endregion catch
            #region finally
            finally
            {
                conn.Close();
            }
            #endregion finally
        }
    }
}
