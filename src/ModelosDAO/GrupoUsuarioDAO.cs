/*
 * Moves user-group records between the GrupoUsuario model and the grupo_usuario table of the MySQL
 * schema named by AppInfo.Configuracao.Db_nome, overriding the base DAO's insert, update, delete
 * and listing operations. Every method opens its own connection from ConexaoDB, builds its SQL
 * into the inherited dmlSQL field with String.Format, and closes the connection in a finally
 * block. Exceptions are caught and turned into a fallback return value (default(T), null or an
 * empty list) after logging through Utilitario.Log. Inserir reloads the stored row through
 * GetGrupoUsuario, and every reader turns the audit user id columns into user objects through
 * UsuarioDAO.
 */
namespace DalneBex.ModelosDAO
{
    using DalneBex.Utilitarios;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using MySql.Data.MySqlClient;
    using Modelos;
    using DalneBex.Padrao;
    using System.Windows.Forms;
    using DalneBex.DB;

    /// <summary>
    /// Each method assigns the inherited dmlSQL before building its command, so after a call it
    /// holds the text of that call's statement.
    /// </summary>
    public class GrupoUsuarioDAO : ModeloPadraoDAO
    {
        public GrupoUsuarioDAO()
        {
        }

        /// <summary>
        /// Casts modelo with as, so a model that is not a GrupoUsuario becomes null, throws on
        /// first use and ends in the logging branch. On success the returned object is the row read
        /// back from the database, not the instance passed in.
        /// </summary>
        public override T Inserir<T>(T modelo)
        {
            MySqlConnection conexao = new ConexaoDB().Conexao;
            try
            {
                GrupoUsuario grupo = modelo as GrupoUsuario;
                // Only Nome and Observacao are bound as parameters; Inativo, the user id, the
                // timestamp and the schema name are formatted straight into the text. Example:
                // Inativo true gives 1, and a null UsuarioInclusao falls back to
                // AppInfo.UsuarioLogado.Id. The alteration columns start as SQL null, and the
                // trailing select last_insert_id() makes the batch yield the new auto-increment
                // key.
                dmlSQL = String.Format("INSERT INTO {7}.grupo_usuario" +
                                        "( Nome, " +
                                        " Inativo, " +
                                        " Observacao, " +
                                        " usuario_inclusao_id, " +
                                        " usuario_alteracao_id, " +
                                        " data_inclusao, " +
                                        " data_alteracao) " +
                                " VALUES({0}, {1}, {2}, {3}, {4}, {5}, {6}); " +
                                "select last_insert_id(); ",
                                "@Nome", // Nome
                                (grupo.Inativo) ? "1" : "0", // Inativo
                                "@Observacao",
                                (grupo.UsuarioInclusao == null) ? AppInfo.UsuarioLogado.Id.ToString() : grupo.UsuarioInclusao.Id.ToString(), // usuario_inclusao
                                "null", // usuario_alteracao
                                ObjectUtil.DateTimeSQL(DateTime.Now, false), // data_inclusao
                                "null", // data_alteracao
                                AppInfo.Configuracao.Db_nome //7
                                ); 

                conexao.Open();
                MySqlCommand comando = new MySqlCommand(dmlSQL, conexao);
                // The name goes through ObjectUtil.StringExata with 255 and false before binding,
                // while Observacao is bound unchanged.
                comando.Parameters.AddWithValue("@Nome", ObjectUtil.StringExata(grupo.Nome, 255, false));
                comando.Parameters.AddWithValue("@Observacao", grupo.Observacao);
                // The INSERT returns no result set, so ExecuteScalar reads the first column of the
                // select last_insert_id() row, and Convert.ToInt32 turns that key into the model's
                // Id.
                grupo.Id = Convert.ToInt32(comando.ExecuteScalar());

                // These audit values land only on the caller's instance. DataInclusao takes a
                // second DateTime.Now, so it can differ slightly from the timestamp written to the
                // row.
                grupo.UsuarioInclusao = grupo.UsuarioInclusao == null ? AppInfo.UsuarioLogado : grupo.UsuarioInclusao;
                grupo.DataInclusao = DateTime.Now;

                comando.Dispose();
                // The row is reloaded by the new Id. Convert.ChangeType passes a non-IConvertible
                // object through only when its runtime type equals T, so T is expected to be
                // GrupoUsuario; any other T throws and is handled by the catch.
                return (T)Convert.ChangeType(GetGrupoUsuario(string.Format(" id = {0}", grupo.Id)), typeof(T));
            }
            catch (Exception ex)
            {
                // A duplicate key is recognised only by the server message text, compared in upper
                // case. That case shows an OK dialog and writes no log entry; every other error is
                // logged.
                if (ex.Message.ToUpper().Contains("DUPLICATE ENTRY"))
                {
                    Utilitario.Mensagem(
                            "Welletra DF-e - Grupo Usupario",
                            String.Format("Grupo já cadastrado."),
                            DalneBex.Properties.Resources.information_bola_azul,
                            new DialogResult[] { DialogResult.OK });
                }
                else
                {
                    Utilitario.Log(String.Format("Ocorreu um problema ao inserir o grupo de usuários. Detalhes: {0}", ex.ToString()), true);
                }
                return default(T);
            }
            finally
            {
                // Runs after both the return in try and the return in catch, so the connection
                // opened here is closed on every path.
                conexao.Close();
            }
        }

        /// <summary>
        /// Writes name, state, note and the alteration audit fields to the row whose Id matches,
        /// leaving usuario_inclusao_id and data_inclusao as stored. It returns the same in-memory
        /// object rather than re-reading it, even when the Id matches no row and zero rows are
        /// affected.
        /// </summary>
        public override T Atualizar<T>(T modelo)
        {
            MySqlConnection conexao = new ConexaoDB().Conexao;
            try
            {
                GrupoUsuario grupo = modelo as GrupoUsuario;

                // Same split as the insert: text fields are parameters and the rest are formatted
                // in. Example: Id 7, Inativo false and no UsuarioAlteracao give Inativo = 0,
                // usuario_alteracao_id = the logged user's id, and WHERE Id = 7.
                dmlSQL = String.Format(
                        "UPDATE {6}.grupo_usuario SET " +
                        " Nome = {0}, " +
                        " Inativo = {1}, " +
                        " Observacao = {2}, " + 
                        " usuario_alteracao_id = {3}, " +
                        " data_alteracao = {4} " +
                        " WHERE Id = {5} ",
                            "@Nome", // Nome
                            (grupo.Inativo) ? "1" : "0", // Inativo
                            "@Observacao", 
                            (grupo.UsuarioAlteracao == null) ? AppInfo.UsuarioLogado.Id.ToString() : grupo.UsuarioAlteracao.Id.ToString(),
                            ObjectUtil.DateTimeSQL(DateTime.Now, false),
                            grupo.Id,
                            AppInfo.Configuracao.Db_nome
                            );

                conexao.Open();
                MySqlCommand comando = new MySqlCommand(dmlSQL, conexao);
                comando.Parameters.AddWithValue("@Nome", ObjectUtil.StringExata(grupo.Nome, 255, false));
                comando.Parameters.AddWithValue("@Observacao", grupo.Observacao);
                comando.ExecuteNonQuery();

                // Filled only after ExecuteNonQuery succeeds, so on an exception the caller's
                // object keeps its previous audit values.
                grupo.DataAlteracao = DateTime.Now;
                grupo.UsuarioAlteracao = grupo.UsuarioAlteracao == null ? AppInfo.UsuarioLogado : grupo.UsuarioAlteracao;

                comando.Dispose();
                return (T)Convert.ChangeType(grupo, typeof(T));
            }
            catch (Exception ex)
            {
                Utilitario.Log(String.Format("Ocorreu um problema ao atualizar o grupo de usuários. Detalhes: {0}", ex.ToString()), true);
                return default(T);
            }
            finally
            {
                conexao.Close();
            }
        }

        /// <summary>
        /// Removes the row by grupo.Id and returns whatever
        /// Selecionar&lt;GrupoUsuario&gt;(string.Empty) yields, converted to T, not the deleted
        /// object. Errors are logged and give default(T).
        /// </summary>
        public override T Deletar<T>(T modelo, bool update = false)
        {
            MySqlConnection conexao = new ConexaoDB().Conexao;
            try
            {
                GrupoUsuario grupo = modelo as GrupoUsuario;
                // Only the integer Id and the schema name go into the statement, so no parameters
                // are bound.
                dmlSQL = String.Format("DELETE FROM {1}.grupo_usuario WHERE Id = {0}", grupo.Id, AppInfo.Configuracao.Db_nome);

                conexao.Open();
                MySqlCommand comando = new MySqlCommand(dmlSQL, conexao);
                comando.ExecuteNonQuery();

                comando.Dispose();
                grupo = Selecionar<GrupoUsuario>(string.Empty);
                return (T)Convert.ChangeType(grupo, typeof(T));
            }
            catch (Exception ex)
            {
                Utilitario.Log(String.Format("Ocorreu um problema ao deletar o grupo de usuários. Detalhes: {0}", ex.ToString()), true);
                return default(T);
            }
            finally
            {
                conexao.Close();
            }
        }

        /// <summary>
        /// Hands the filter unchanged to the ModeloPadraoDAO implementation.
        /// </summary>
        public override T Selecionar<T>(string filtro)
        {
            return base.Selecionar<T>(filtro);
        }

        /// <summary>
        /// Returns the groups other than the one named 'APLICAÇÃO'. A non-empty filtro is appended
        /// after AND as raw SQL, so it must be a complete condition on grupo_usuario columns, for
        /// example Inativo = 0. A null or empty filtro adds no condition.
        /// </summary>
        public override List<T> Listar<T>(string filtro)
        {
            MySqlConnection conexao = new ConexaoDB().Conexao;
            try
            {
                conexao.Open();
                IList listaRetorno = new List<T>();
                MySqlCommand comando = null;
                if (String.IsNullOrEmpty(filtro))
                {
                    dmlSQL = String.Format("select Id,  Nome,  Inativo,  Observacao,  usuario_inclusao_id,  usuario_alteracao_id,  data_inclusao,  data_alteracao  " +
                        "from {0}.grupo_usuario WHERE nome <> 'APLICAÇÃO'", AppInfo.Configuracao.Db_nome);
                    comando = new MySqlCommand(dmlSQL, conexao);
                }
                else
                {
                    dmlSQL = String.Format("select Id,  Nome,  Inativo,  Observacao,  usuario_inclusao_id,  usuario_alteracao_id,  data_inclusao,  data_alteracao  " +
                        "from {0}.grupo_usuario WHERE nome <> 'APLICAÇÃO' AND ", AppInfo.Configuracao.Db_nome);
                    comando = new MySqlCommand(dmlSQL + filtro, conexao);
                }

                // Each row becomes a new GrupoUsuario. A NULL in Nome or Observacao makes
                // GetString throw, and the whole call then returns an empty list through the
                // catch.
                MySqlDataReader reader = comando.ExecuteReader();
                while (reader.Read())
                {
                    GrupoUsuario grupo = new GrupoUsuario();
                    grupo.Id = reader.GetInt32("Id");
                    grupo.Nome = reader.GetString("Nome");
                    grupo.DataInclusao = ObjectUtil.GetDateTimeDB(reader["data_inclusao"]);                    
                    grupo.DataAlteracao = ObjectUtil.GetDateTimeDB(reader["data_alteracao"]);

                    // A new UsuarioDAO is built for each row. The raw column value is passed,
                    // which can be DBNull when no alteration user is stored, together with true;
                    // GetGrupoUsuario passes false for the same lookup.
                    UsuarioDAO usuarioDAO = new UsuarioDAO();
                    grupo.UsuarioInclusao = usuarioDAO.GetUsuarioRegistro(reader["usuario_inclusao_id"], true);
                    grupo.UsuarioAlteracao = usuarioDAO.GetUsuarioRegistro(reader["usuario_alteracao_id"], true);

                    grupo.Observacao = reader.GetString("Observacao");
                    grupo.Inativo = reader.GetBoolean("Inativo");

                    listaRetorno.Add(grupo);
                }
                // The reader is disposed before the command. Both are skipped when an exception
                // occurs, and only the connection is closed in finally.
                reader.Dispose();
                comando.Dispose();

                // OfType<T> keeps only elements assignable to T, so a T unrelated to GrupoUsuario
                // yields an empty list rather than an error.
                return listaRetorno.OfType<T>().ToList();
            }
            catch (Exception ex)
            {
                Utilitario.Log(String.Format("Ocorreu um problema ao selecionar o grupo de usuário. Detalhes: {0}", ex.ToString()), true);
                return new List<T>();
            }
            finally
            {
                conexao.Close();
            }
        }


        /// <summary>
        /// Retorna um grupo de usuário a partir de um filtro
        /// </summary>
        /// <param name="filtro">Condições para filtrar.</param>
        public GrupoUsuario GetGrupoUsuario(string filtro)
        {
            // Unlike Listar, the 'APLICAÇÃO' row is not excluded, and filtro follows WHERE
            // directly, so an empty filter reads the whole table. Inserir relies on this with a
            // filter such as id = 12.
            MySqlConnection conexao = new ConexaoDB().Conexao;
            try
            {
                conexao.Open();
                IList listaRetorno = new List<GrupoUsuario>();
                MySqlCommand comando = null;
                if (String.IsNullOrEmpty(filtro))
                {
                    dmlSQL = String.Format("select Id,  Nome,  Inativo,  Observacao,  usuario_inclusao_id,  usuario_alteracao_id,  data_inclusao,  data_alteracao  " +
                        " from {0}.grupo_usuario ", AppInfo.Configuracao.Db_nome);
                    comando = new MySqlCommand(dmlSQL, conexao);
                }
                else
                {
                    dmlSQL = String.Format("select Id,  Nome,  Inativo,  Observacao,  usuario_inclusao_id,  usuario_alteracao_id,  data_inclusao,  data_alteracao  " +
                        " from {0}.grupo_usuario WHERE ", AppInfo.Configuracao.Db_nome);
                    comando = new MySqlCommand(dmlSQL + filtro, conexao);
                }

                MySqlDataReader reader = comando.ExecuteReader();
                while (reader.Read())
                {
                    GrupoUsuario grupo = new GrupoUsuario();
                    grupo.Id = reader.GetInt32("Id");
                    grupo.Nome = reader.GetString("Nome");
                    grupo.DataInclusao = ObjectUtil.GetDateTimeDB(reader["data_inclusao"]);
                    grupo.DataAlteracao = ObjectUtil.GetDateTimeDB(reader["data_alteracao"]);

                    UsuarioDAO usuarioDAO = new UsuarioDAO();
                    // The flag passed here is false, while the listing methods pass true for the
                    // same lookups.
                    grupo.UsuarioInclusao = usuarioDAO.GetUsuarioRegistro(reader["usuario_inclusao_id"], false);
                    grupo.UsuarioAlteracao = usuarioDAO.GetUsuarioRegistro(reader["usuario_alteracao_id"], false);

                    grupo.Observacao = reader.GetString("Observacao");
                    grupo.Inativo = reader.GetBoolean("Inativo");

                    listaRetorno.Add(grupo);
                }
                reader.Dispose();
                comando.Dispose();

                // Every matching row is mapped, but only the first is returned, in the order the
                // server sends them since there is no ORDER BY. The result is null when nothing
                // matches or when an error is caught.
                return listaRetorno.OfType<GrupoUsuario>().ToList().FirstOrDefault();
            }
            catch (Exception ex)
            {
                Utilitario.Log(String.Format("Ocorreu um problema ao selecionar o grupo de usuário. Detalhes: {0}", ex.ToString()), true);
                return null;
            }
            finally
            {
                conexao.Close();
            }
        }


        /// <summary>
        /// Runs the same query, 'APLICAÇÃO' exclusion and row mapping as Listar, but returns the
        /// groups typed as object, so no element is dropped by a type check.
        /// </summary>
        public override List<object> ListarObjetos(string filtro)
        {
            MySqlConnection conexao = new ConexaoDB().Conexao;
            try
            {
                conexao.Open();
                IList listaRetorno = new List<object>();
                MySqlCommand comando = null;
                if (String.IsNullOrEmpty(filtro))
                {
                    dmlSQL = String.Format("select Id,  Nome,  Inativo,  Observacao,  usuario_inclusao_id,  usuario_alteracao_id,  data_inclusao,  data_alteracao  " +
                        "from {0}.grupo_usuario WHERE nome <> 'APLICAÇÃO'", AppInfo.Configuracao.Db_nome);
                    comando = new MySqlCommand(dmlSQL, conexao);
                }
                else
                {
                    dmlSQL = String.Format("select Id,  Nome,  Inativo,  Observacao,  usuario_inclusao_id,  usuario_alteracao_id,  data_inclusao,  data_alteracao  " +
                        "from {0}.grupo_usuario WHERE nome <> 'APLICAÇÃO' AND ", AppInfo.Configuracao.Db_nome);
                    comando = new MySqlCommand(dmlSQL + filtro, conexao);
                }

                // Rows map exactly as in Listar, with the same GetString behaviour on NULL text
                // columns and true passed to GetUsuarioRegistro.
                MySqlDataReader reader = comando.ExecuteReader();
                while (reader.Read())
                {
                    GrupoUsuario grupo = new GrupoUsuario();
                    grupo.Id = reader.GetInt32("Id");
                    grupo.Nome = reader.GetString("Nome");
                    grupo.DataInclusao = ObjectUtil.GetDateTimeDB(reader["data_inclusao"]);
                    grupo.DataAlteracao = ObjectUtil.GetDateTimeDB(reader["data_alteracao"]);

                    UsuarioDAO usuarioDAO = new UsuarioDAO();
                    grupo.UsuarioInclusao = usuarioDAO.GetUsuarioRegistro(reader["usuario_inclusao_id"], true);
                    grupo.UsuarioAlteracao = usuarioDAO.GetUsuarioRegistro(reader["usuario_alteracao_id"], true);

                    grupo.Observacao = reader.GetString("Observacao");
                    grupo.Inativo = reader.GetBoolean("Inativo");

                    listaRetorno.Add(grupo);
                }
                reader.Dispose();
                comando.Dispose();

                return listaRetorno.OfType<object>().ToList();
            }
            catch (Exception ex)
            {
                Utilitario.Log(String.Format("Ocorreu um problema ao selecionar o grupo de usuário. Detalhes: {0}", ex.ToString()), true);
                // On any error the caller gets an empty list after logging, the same as when no
                // rows match.
                return new List<object>();
            }
            finally
            {
                conexao.Close();
            }
        }
        
    }
}
