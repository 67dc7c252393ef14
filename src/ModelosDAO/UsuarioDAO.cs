/*
 * Persists Usuario objects in the usuario table of the schema named by
 * AppInfo.Configuracao.Db_nome and reads them back with their group. Writes follow one pattern:
 * build the SQL text into dmlSQL, open a ConexaoDB connection, run the command, close the
 * connection in finally, and log or show errors instead of throwing. Inserir and AtualizarSenha
 * store passwords only in their Utilitario.Criptografar form, and CadastrarUsuarioPadrao and
 * Listar rely on that when they match by Senha. Listar hides the default supervisor account and
 * resolves audit users through GetUsuario, whose overloads leave those audit fields null, so the
 * chain of lookups stops after one level.
 */
using MySql.Data.MySqlClient;
using DalneBex.DB;
using DalneBex.Modelos;
using DalneBex.Padrao;
using DalneBex.Properties;
using DalneBex.Utilitarios;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace DalneBex.ModelosDAO
{
    /// <summary>
    /// The generic overrides expect T to be Usuario itself, since results go back through
    /// Convert.ChangeType, which hands back the same object only for its exact type.
    /// </summary>
    public class UsuarioDAO : ModeloPadraoDAO
    {

        public UsuarioDAO()
        {

        }

        /// <summary>
        /// Seeds two accounts, SUPERVISOR and ADMIN, each in a group of its own, only when no row
        /// with login SUPERVISOR exists; the presence of ADMIN is not checked. This method has no
        /// catch, so if a lookup below returns null the following assignment throws to the caller.
        /// </summary>
        public void CadastrarUsuarioPadrao()
        {
            Usuario usuario = GetUsuario(" Login = 'SUPERVISOR'");

            if (usuario == null)
            {
                #region SUPERVISOR
                usuario = new Usuario();
                usuario.Nome = "SUPERVISOR";
                usuario.Login = "SUPERVISOR";
                // Senha holds the plain literal here; Inserir encrypts it with Criptografar before
                // storing.
                usuario.Senha = @"SENHA_SUPERVISOR";
                usuario.Observacao = "USUÁRIO PADRÃO DE ACESSO AO SISTEMA";
                usuario.DataInclusao = DateTime.Now;
                usuario.Inativo = false;
                usuario.Salvar<Usuario>();

                GrupoUsuario grupoUsuario = new GrupoUsuario();
                GrupoUsuarioDAO grupoUsuarioDAO = new GrupoUsuarioDAO();
                grupoUsuario.Nome = "APLICAÇÃO";
                grupoUsuario.Observacao = "GRUPO PADRÃO DE ACESSO À APLICAÇÃO";
                grupoUsuario.UsuarioInclusao = usuario;

                // The user is read back by login and by Criptografar of the same literal, the form
                // Inserir stores, so the object now carries its database Id before it is linked to
                // the group.
                usuario = GetUsuario(string.Format(" Login = 'SUPERVISOR' AND Senha = '{0}'", Utilitario.Criptografar(@"SENHA_SUPERVISOR")));
                grupoUsuario = grupoUsuario.Salvar<GrupoUsuario>();

                // The group is reloaded by its Id through GrupoUsuarioDAO and the user is saved a
                // second time carrying that group.
                usuario.GrupoUsuario = grupoUsuarioDAO.GetGrupoUsuario(string.Format(" Id = {0}", grupoUsuario.Id));
                usuario.Salvar<Usuario>();
                #endregion SUPERVISOR

                #region ADMIN
                // Same sequence as above for ADMIN; fresh Usuario, GrupoUsuario and
                // GrupoUsuarioDAO objects keep nothing from the supervisor pass.
                usuario = new Usuario();
                usuario.Nome = "ADMINISTRADOR";
                usuario.Login = "ADMIN";
                usuario.Senha = @"ADMIN";
                usuario.Observacao = "USUÁRIO PADRÃO";
                usuario.DataInclusao = DateTime.Now;
                usuario.Inativo = false;
                usuario.Salvar<Usuario>();

                grupoUsuario = new GrupoUsuario();
                grupoUsuarioDAO = new GrupoUsuarioDAO();
                grupoUsuario.Nome = "ADMINISTRAÇÃO";
                grupoUsuario.Observacao = "GRUPO PADRÃO DE ACESSO À APLICAÇÃO";
                grupoUsuario.UsuarioInclusao = usuario;

                usuario = GetUsuario(string.Format(" Login = 'ADMIN' AND Senha = '{0}'", Utilitario.Criptografar(@"ADMIN")));
                grupoUsuario = grupoUsuario.Salvar<GrupoUsuario>();

                usuario.GrupoUsuario = grupoUsuarioDAO.GetGrupoUsuario(string.Format(" Id = {0}", grupoUsuario.Id));
                usuario.Salvar<Usuario>();
                #endregion ADMIN
            }
        }

        /// <summary>
        /// Builds an Id filter from a raw value such as a database field: DBNull becomes -1, which
        /// matches no row unless such an Id exists, and Convert.ToInt32 turns null into 0; for
        /// example 7 gives " Id = 7". The flag only picks the overload: false calls the one that
        /// skips the group, whose boolean argument is never read.
        /// </summary>
        public Usuario GetUsuarioRegistro(object buscarUsuario, bool usuarioComGrupo = true)
        {
            string filtro = string.Format(" Id = {0}", buscarUsuario == DBNull.Value ? -1 : Convert.ToInt32(buscarUsuario));
            if (usuarioComGrupo) { return GetUsuario(filtro); } else { return GetUsuario(filtro, !usuarioComGrupo); }
        }

        /// <summary>
        /// Método useado para realzar o insert de um usuario
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="modelo"></param>
        /// <returns></returns>
        public override T Inserir<T>(T modelo)
        {
            MySqlConnection conn = new ConexaoDB().Conexao;

            try
            {
                // A modelo that is not a Usuario leaves obj null, and the first property access
                // sends the call to the catch.
                Usuario obj = modelo as Usuario;
                dmlSQL = string.Format(@"INSERT INTO {10}.usuario(Nome, 
 Login, 
 Senha, 
 data_inclusao, 
 data_alteracao, 
 usuario_alteracao_id, 
 usuario_inclusao_id, 
 Observacao, 
 Inativo, 
 grupo_usuario_Id) VALUES({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9});  select last_insert_id();", obj.Nome.StringExata(255, false).StringSQL(),
                                                    obj.Login.StringExata(255, false).StringSQL(),
                                                    Utilitario.Criptografar(obj.Senha).StringExata(255, false).StringSQL(),
                                                    DateTime.Now.DateTimeSQL(),
                                                    @"null",
                                                    @"null",
                                                    AppInfo.UsuarioLogado == null ? @"null" : AppInfo.UsuarioLogado.Id.ToString(),
                                                    obj.Observacao.StringSQL(),
                                                    obj.Inativo ? @"1" : @"0",
                                                    obj.GrupoUsuario == null ? @"null" : obj.GrupoUsuario.Id.ToString(), AppInfo.Configuracao.Db_nome);

                conn.Open();
                MySqlCommand dmlQuery = new MySqlCommand(dmlSQL, conn);
                obj.Id = Convert.ToInt32(dmlQuery.ExecuteScalar());
                // These two assignments change only the caller's object; the value returned is a
                // fresh read of the row.
                obj.DataInclusao = DateTime.Now;
                obj.UsuarioInclusao = AppInfo.UsuarioLogado;
                dmlQuery.Dispose();
                // The row is re-read through Selecionar by the new Id, so the result reflects what
                // the database stored.
                return (T)Convert.ChangeType(this.Selecionar<Usuario>(string.Format(" id = {0}", obj.Id)), typeof(T));
            }
            #region catch
            catch (Exception ex)
            {
                // A message containing "Duplicate entry", MySQL's wording for a unique-key clash,
                // is shown to the user as an already-registered user; any other error is only
                // logged. Either way the method returns default(T).
                if (ex.Message.ToUpper().Contains(@"DUPLICATE ENTRY"))
                {
                    Utilitario.Mensagem(@"Welletra DF-e - Usuário", "Usuário já cadastrado.", Resources.information_bola_azul, new DialogResult[] { DialogResult.OK });
                }
                else
                {
                    Utilitario.Log(string.Format("Ocorreu um problema ao inserir o usuário. Detalhes: {0}", ex.ToString()), true);
                }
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
        /// Changes only Senha, Observacao, Inativo and the audit columns, leaving Nome, Login and
        /// the group as stored, and reports success as true. obj.Senha must hold the plain
        /// password, because it is encrypted here: a Senha read back by Listar or GetUsuario
        /// already holds the stored form and would be encrypted twice.
        /// </summary>
        public bool AtualizarSenha<T>(T modelo)
        {
            MySqlConnection conn = new ConexaoDB().Conexao;

            try
            {
                Usuario obj = modelo as Usuario;
                dmlSQL = string.Format(@"UPDATE {6}.usuario SET 
 Senha = {0}, 
 data_alteracao = {1}, 
 usuario_alteracao_id = {2}, 
 Observacao = {3}, 
 Inativo = {4} 
 WHERE Id = {5}", Utilitario.Criptografar(obj.Senha).StringExata(255, false).StringSQL(),
                    DateTime.Now.DateTimeSQL(),
                    AppInfo.UsuarioLogado == null ? @"null" : AppInfo.UsuarioLogado.Id.ToString(),
                    obj.Observacao.StringSQL(),
                    obj.Inativo ? @"1" : @"0",
                    obj.Id, AppInfo.Configuracao.Db_nome);

                conn.Open();
                MySqlCommand dmlQuery = new MySqlCommand(dmlSQL, conn);
                dmlQuery.ExecuteNonQuery();
                // The audit fields are copied onto the object so it matches the row without a
                // re-read; DateTime.Now is taken again, so it can differ slightly from the stored
                // value.
                obj.DataAlteracao = DateTime.Now;
                obj.UsuarioAlteracao = AppInfo.UsuarioLogado;
                dmlQuery.Dispose();
                return true;
            }
            #region catch
            catch (Exception ex)
            {
                Utilitario.Log(string.Format("Ocorreu um erro ao atualizar a senha do usuário. Detalhes: {0}", ex.ToString()), true);
                return false;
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
        /// Método useado para realzar o update de um usuario
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="modelo"></param>
        /// <returns></returns>
        public override T Atualizar<T>(T modelo)
        {
            MySqlConnection conn = new ConexaoDB().Conexao;

            try
            {
                Usuario obj = modelo as Usuario;
                // Senha is left out of this UPDATE, so ordinary edits keep the stored password and
                // only AtualizarSenha changes it; a null GrupoUsuario clears grupo_usuario_Id.
                dmlSQL = string.Format(@"UPDATE {8}.usuario SET Nome = {0}, 
 Login = {1}, 
 data_alteracao = {2}, 
 usuario_alteracao_id = {3}, 
 Observacao = {4}, 
 Inativo = {5}, 
 grupo_usuario_Id = {6} WHERE Id = {7}", obj.Nome.StringExata(255, false).StringSQL(),
                    obj.Login.StringExata(255, false).StringSQL(),
                    DateTime.Now.DateTimeSQL(),
                    AppInfo.UsuarioLogado == null ? @"null" : AppInfo.UsuarioLogado.Id.ToString(),
                    obj.Observacao.StringSQL(),
                    obj.Inativo ? @"1" : @"0",
                    obj.GrupoUsuario == null ? @"null" : obj.GrupoUsuario.Id.ToString(),
                    obj.Id, AppInfo.Configuracao.Db_nome);

                conn.Open();
                MySqlCommand dmlQuery = new MySqlCommand(dmlSQL, conn);
                dmlQuery.ExecuteNonQuery();
                obj.DataAlteracao = DateTime.Now;
                obj.UsuarioAlteracao = AppInfo.UsuarioLogado;
                dmlQuery.Dispose();
                // Returns the updated input object itself rather than a fresh read of the row.
                return (T)Convert.ChangeType(obj, typeof(T));
            }
            #region catch
            catch (Exception ex)
            {
                Utilitario.Log(string.Format("Ocorreu um erro ao atualizar os dados do usuário. Detalhes: {0}", ex.ToString()), true);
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
        /// Método useado para realzar o Delete de um usuario
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="modelo"></param>
        public override T Deletar<T>(T modelo, bool update = false)
        {
            MySqlConnection conn = new ConexaoDB().Conexao;

            try
            {
                Usuario obj = modelo as Usuario;
                // With update false the row is removed; with update true a message box tells the
                // operator the user will be made inactive and only the inativo flag is set.
                if (!update)
                {
                    dmlSQL = string.Format(@"DELETE FROM {1}.usuario WHERE Id = {0}", obj.Id, AppInfo.Configuracao.Db_nome);
                }
                else
                {
                    Utilitario.Mensagem(@"Welletra DF-e - Usuário", string.Format("Atenção o usuário {0} não será excluído, tornará um usuário inativo.", obj.Nome), Resources.information_bola_azul, new DialogResult[] { DialogResult.OK });
                    dmlSQL = string.Format(@"UPDATE {1}.usuario SET inativo = 1 WHERE Id = {0}", obj.Id, AppInfo.Configuracao.Db_nome);
                }

                // MySqlConnection.Open throws on a connection that is already open, hence the
                // state check.
                if (conn.State == ConnectionState.Closed) { conn.Open(); }
                MySqlCommand dmlQuery = new MySqlCommand(dmlSQL, conn);
                dmlQuery.ExecuteNonQuery();
                dmlQuery.Dispose();
                // The row is read back by Id, so after a hard delete the lookup targets an Id that
                // no longer has a row, while after deactivation it finds the user with Inativo
                // set.
                obj = this.Selecionar<Usuario>(string.Format(" Id = {0}", obj.Id));
                return (T)Convert.ChangeType(obj, typeof(T));
            }
            #region catch
            catch (Exception ex)
            {
                // A MySqlException whose message contains REFERENCES, the text of a foreign-key
                // refusal, triggers a second Deletar call with update true on its own connection,
                // turning the delete into deactivation. The outer call still logs the original
                // error and returns default(T), whatever the second call returned.
                if (ex is MySqlException)
                {
                    if (ex.Message.Contains(@"REFERENCES"))
                    {
                        this.Deletar<T>(modelo, true);
                    }
                }
                Utilitario.Log(string.Format("Ocorreu um problema ao excluir o usuário. Detalhes: {0}", ex.ToString()), true);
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
        /// Método responsável por retornar um usuario através de uma consulta usando where clause
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="filtro"></param>
        /// <returns></returns>
        public override T Selecionar<T>(string filtro)
        {
            return base.Selecionar<T>(filtro);
        }

        /// <summary>
        /// Método responsável por retornar uma lista de objetos usuario através de uma consulta usando where clause
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public override List<T> Listar<T>(string filtro)
        {
            MySqlConnection conn = new ConexaoDB().Conexao;

            try
            {
                conn.Open();
                IList list = new List<T>();
                MySqlCommand dmlQuery = null;
                if (string.IsNullOrEmpty(filtro))
                {
                    // Both conditions must hold for a row to appear, so a row is hidden when its
                    // login is SUPERVISOR or when its stored Senha equals the encrypted default
                    // supervisor password; the seeded supervisor never shows in a listing.
                    dmlSQL = "SELECT Id, Nome, " +
                                " Login, " +
                                " Senha, " +
                                " data_inclusao, " +
                                " data_alteracao, " +
                                " usuario_alteracao_id, " +
                                " usuario_inclusao_id, " +
                                " Observacao, " +
                                string.Format(" Inativo, grupo_usuario_Id FROM {1}.usuario WHERE Login <> 'SUPERVISOR' AND Senha <> '{0}'", Utilitario.Criptografar("SENHA_SUPERVISOR"), AppInfo.Configuracao.Db_nome);
                    dmlQuery = new MySqlCommand(dmlSQL, conn);
                }
                else
                {
                    // The caller's filtro is appended after AND as raw SQL, so it must be a bare
                    // condition; for example " Inativo = 0" gives "... AND  Inativo = 0".
                    dmlSQL = "SELECT Id, Nome, " +
                                " Login, " +
                                " Senha, " +
                                " data_inclusao, " +
                                " data_alteracao, " +
                                " usuario_alteracao_id, " +
                                " usuario_inclusao_id, " +
                                " Observacao, " +
                                string.Format(" Inativo, grupo_usuario_Id FROM {1}.usuario WHERE Login <> 'SUPERVISOR' AND Senha <> '{0}' AND ", Utilitario.Criptografar("SENHA_SUPERVISOR"), AppInfo.Configuracao.Db_nome);
                    dmlQuery = new MySqlCommand(dmlSQL + filtro, conn);
                }
                MySqlDataReader dmlReader = dmlQuery.ExecuteReader();

                while (dmlReader.Read())
                {
                    Usuario item = new Usuario();
                    item.Id = dmlReader.GetInt32("Id");
                    item.Nome = dmlReader.GetString("Nome");
                    item.Login = dmlReader.GetString("Login");
                    item.Senha = dmlReader.GetString("Senha");
                    item.DataInclusao = dmlReader["data_inclusao"].GetDateTimeDB();
                    item.DataAlteracao = dmlReader["data_alteracao"].GetDateTimeDB();
                    // Each row triggers two extra GetUsuario queries for the audit users, each on
                    // its own connection while this reader stays open; a NULL id becomes -1, the
                    // lookup finds no row, and the field ends up null.
                    item.UsuarioInclusao = GetUsuario(string.Format(" Id = {0}", dmlReader["usuario_inclusao_id"] == DBNull.Value ? -1 : dmlReader.GetInt32("usuario_inclusao_id")));
                    item.UsuarioAlteracao = GetUsuario(string.Format(" Id = {0}", dmlReader["usuario_alteracao_id"] == DBNull.Value ? -1 : dmlReader.GetInt32("usuario_alteracao_id")));
                    item.Observacao = dmlReader.GetString("Observacao");
                    item.Inativo = dmlReader.GetBoolean("Inativo");
                    GrupoUsuarioDAO grupoUsuarioDAO = new GrupoUsuarioDAO();
                    // The group here is loaded through GrupoUsuarioDAO.Selecionar, whereas the
                    // GetUsuario overload with the group uses GetGrupoUsuario.
                    item.GrupoUsuario = grupoUsuarioDAO.Selecionar<GrupoUsuario>(string.Format(" Id = {0}", dmlReader["grupo_usuario_Id"] == DBNull.Value ? -1 : dmlReader.GetInt32("grupo_usuario_Id")));
                    list.Add(item);
                }

                dmlReader.Dispose();
                dmlQuery.Dispose();
                return list.OfType<T>().ToList();
            }
            #region catch
            catch (Exception ex)
            {
                Utilitario.Log(string.Format("Ocorreu um problema ao selecionar o usuário. Detalhes: {0}", ex.ToString()), true);
                // Failures and empty results both come back as an empty list; only the log
                // distinguishes them.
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

        /// <summary>
        /// Returns the first row the server sends for filtro, or null when none match or the query
        /// fails. Unlike Listar it does not hide the supervisor account, which is why
        /// CadastrarUsuarioPadrao uses it; an empty filtro reads the whole table and still returns
        /// only one user.
        /// </summary>
        public Usuario GetUsuario(string filtro)
        {
            MySqlConnection conn = new ConexaoDB().Conexao;

            try
            {
                conn.Open();
                IList list = new List<Usuario>();
                MySqlCommand dmlQuery = null;
                if (string.IsNullOrEmpty(filtro))
                {
                    dmlSQL = "SELECT Id, Nome, " +
                            " Login, " +
                            " Senha, " +
                            " data_inclusao, " +
                            " data_alteracao, " +
                            " usuario_alteracao_id, " +
                            " usuario_inclusao_id, " +
                            " Observacao, " +
                            string.Format(" Inativo, grupo_usuario_Id FROM {0}.usuario ", AppInfo.Configuracao.Db_nome);
                    dmlQuery = new MySqlCommand(dmlSQL, conn);
                }
                else
                {
                    dmlSQL = "SELECT Id, Nome, " +
                            " Login, " +
                            " Senha, " +
                            " data_inclusao, " +
                            " data_alteracao, " +
                            " usuario_alteracao_id, " +
                            " usuario_inclusao_id, " +
                            " Observacao, " +
                            string.Format(" Inativo, grupo_usuario_Id FROM {0}.usuario WHERE ", AppInfo.Configuracao.Db_nome);
                    // filtro follows WHERE verbatim, so it must be a complete condition such as "
                    // Id = 5".
                    dmlQuery = new MySqlCommand(dmlSQL + filtro, conn);
                }
                MySqlDataReader dmlReader = dmlQuery.ExecuteReader();

                while (dmlReader.Read())
                {
                    Usuario item = new Usuario();
                    item.Id = dmlReader.GetInt32("Id");
                    item.Nome = dmlReader.GetString("Nome");
                    item.Login = dmlReader.GetString("Login");
                    item.Senha = dmlReader.GetString("Senha");
                    item.DataInclusao = dmlReader["data_inclusao"].GetDateTimeDB();
                    item.DataAlteracao = dmlReader["data_alteracao"].GetDateTimeDB();
                    // Listar resolves audit users by calling this method, so resolving them here
                    // too would start a new lookup for every level of the chain.
                    item.UsuarioInclusao = null; //Retira esse controle por interação
                    item.UsuarioAlteracao = null; //Retira esse controle por interação
                    item.Observacao = dmlReader.GetString("Observacao");
                    item.Inativo = dmlReader.GetBoolean("Inativo");
                    GrupoUsuarioDAO grupoUsuarioDAO = new GrupoUsuarioDAO();
                    // The group is loaded for every row read, even though only the first row is
                    // returned.
                    item.GrupoUsuario = grupoUsuarioDAO.GetGrupoUsuario(string.Format(" Id = {0}", dmlReader["grupo_usuario_Id"] == DBNull.Value ? -1 : dmlReader.GetInt32("grupo_usuario_Id")));
                    list.Add(item);
                }

                dmlReader.Dispose();
                dmlQuery.Dispose();
                return list.OfType<Usuario>().ToList().FirstOrDefault();
            }
            #region catch
            catch (Exception ex)
            {
                Utilitario.Log(string.Format("Ocorreu um problema ao selecionar o usuário no método privado. Detalhes: {0}", ex.ToString()), true);
                return null;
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
        /// Same query and mapping as GetUsuario(string), but GrupoUsuario is never assigned, so it
        /// keeps whatever a new Usuario holds; semGrupoUsuario is not read, and choosing this
        /// overload is what skips the group.
        /// </summary>
        public Usuario GetUsuario(string filtro, bool semGrupoUsuario)
        {
            MySqlConnection conn = new ConexaoDB().Conexao;

            try
            {
                conn.Open();
                IList list = new List<Usuario>();
                MySqlCommand dmlQuery = null;
                if (string.IsNullOrEmpty(filtro))
                {
                    dmlSQL = "SELECT Id, Nome, " +
                            " Login, " +
                            " Senha, " +
                            " data_inclusao, " +
                            " data_alteracao, " +
                            " usuario_alteracao_id, " +
                            " usuario_inclusao_id, " +
                            " Observacao, " +
                            string.Format(" Inativo, grupo_usuario_Id FROM {0}.usuario ", AppInfo.Configuracao.Db_nome);
                    dmlQuery = new MySqlCommand(dmlSQL, conn);
                }
                else
                {
                    dmlSQL = "SELECT Id, Nome, " +
                            " Login, " +
                            " Senha, " +
                            " data_inclusao, " +
                            " data_alteracao, " +
                            " usuario_alteracao_id, " +
                            " usuario_inclusao_id, " +
                            " Observacao, " +
                            string.Format(" Inativo, grupo_usuario_Id FROM {0}.usuario WHERE ", AppInfo.Configuracao.Db_nome);
                    dmlQuery = new MySqlCommand(dmlSQL + filtro, conn);
                }
                MySqlDataReader dmlReader = dmlQuery.ExecuteReader();

                while (dmlReader.Read())
                {
                    Usuario item = new Usuario();
                    item.Id = dmlReader.GetInt32("Id");
                    item.Nome = dmlReader.GetString("Nome");
                    item.Login = dmlReader.GetString("Login");
                    item.Senha = dmlReader.GetString("Senha");
                    item.DataInclusao = dmlReader["data_inclusao"].GetDateTimeDB();
                    item.DataAlteracao = dmlReader["data_alteracao"].GetDateTimeDB();
                    item.UsuarioInclusao = null;
                    item.UsuarioAlteracao = null;
                    item.Observacao = dmlReader.GetString("Observacao");
                    item.Inativo = dmlReader.GetBoolean("Inativo");
                    list.Add(item);
                }

                dmlReader.Dispose();
                dmlQuery.Dispose();
                return list.OfType<Usuario>().ToList().FirstOrDefault();
            }
            #region catch
            catch (Exception ex)
            {
                Utilitario.Log(string.Format("Ocorreu um problema ao selecionar o usuário no método privado. Detalhes: {0}", ex.ToString()), true);
                return null;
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
