/*
 * Maps rows of the dfe_baixado table in the configured MySQL database to DFeBaixados objects and
 * back, with insert, update, delete and several read methods. Each method shown builds a
 * connection from ConexaoDB, runs its command and closes the connection in a finally block.
 * Failures are logged with Utilitario.Log and turned into a default, null or empty result instead
 * of being thrown. The read methods share the two SELECT templates and the same row-to-object
 * mapping; they differ in how many rows they keep and whether linked events are loaded. Inserir
 * re-reads the stored row through Selecionar, and Deletar also ends by calling Selecionar.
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
    /// <summary>
    /// Every generic override casts its argument with as DFeBaixados, so a modelo of another type
    /// becomes null; the first member access then throws NullReferenceException, which the catch
    /// block logs before returning default(T).
    /// </summary>
    public class DFeBaixadosDAO : Padrao.ModeloPadraoDAO
    {

        /// <summary>
        /// Column list for reading the whole table; string.Format replaces {0} with
        /// AppInfo.Configuracao.Db_nome. The readers below index columns by these names, so a
        /// renamed or dropped column here breaks every mapping loop at run time.
        /// </summary>
        private const string consulta = "SELECT " +
            " id," +
            " numero_dfe," +
            " razao_social_emitente," +
            " cnpj_emitente," +
            " uf_emitente, " +
            " ie_emitente," +
            " razao_social_destinatario," +
            " cnpj_destinatario," +
            " uf_destinatario, " +
            " ie_destinatario, " +
            " data_emissao," +
            " chave_acesso," +
            " modelo_dfe," +
            " valor_dfe," +
            " data_downlaod_xml," +
            " usuario_inclusao_id," +
            " usuario_alteracao_id," +
            " data_inclusao," +
            " data_alteracao," +
            " inativo," +
            " observacao" +
            " FROM {0}.dfe_baixado ";

        /// <summary>
        /// Same columns as consulta, but ending in WHERE so the caller's filter is appended
        /// directly after it. For example, filtro "id = 5" on database "db" yields "... FROM
        /// db.dfe_baixado  WHERE id = 5"; the filter must therefore be a bare condition without its
        /// own WHERE keyword.
        /// </summary>
        private const string consultaFiltro = "SELECT " +
            " id," +
            " numero_dfe," +
            " razao_social_emitente," +
            " cnpj_emitente," +
            " uf_emitente, " +
            " ie_emitente," +
            " razao_social_destinatario," +
            " cnpj_destinatario," +
            " uf_destinatario, " +
            " ie_destinatario, " +
            " data_emissao," +
            " chave_acesso," +
            " modelo_dfe, valor_dfe, data_downlaod_xml," +
            " usuario_inclusao_id," +
            " usuario_alteracao_id," +
            " data_inclusao," +
            " data_alteracao," +
            " inativo," +
            " observacao" +
            " FROM {0}.dfe_baixado  WHERE ";

        public DFeBaixadosDAO()
            : base()
        {
        }

        /// <summary>
        /// Inserts the model as a new row, stores the generated key in its Id, and returns a fresh
        /// copy read back through Selecionar; returns default(T), which is null for a class type,
        /// if anything fails.
        /// </summary>
        public override T Inserir<T>(T modelo)
        {
            MySqlConnection conexao = new ConexaoDB().Conexao;
            try
            {
                // objeto is the same reference the caller passed, so the Id and audit values set
                // below are also visible on the caller's object.
                DFeBaixados objeto = modelo as DFeBaixados;
                MySqlCommand insert = new MySqlCommand();
                insert.Connection = conexao;

                // The id column is left out so the database generates it, which LastInsertedId
                // reads back after execution. Each ?name placeholder must have a matching
                // parameter added below, or execution fails.
                insert.CommandText = string.Format("INSERT INTO " +
                    "{0}.dfe_baixado(" +
                    " numero_dfe, " +
                    " razao_social_emitente," +
                    " cnpj_emitente," +
                    " uf_emitente, " +
                    " ie_emitente," +
                    " razao_social_destinatario," +
                    " cnpj_destinatario," +
                    " uf_destinatario, " +
                    " ie_destinatario, " +
                    " data_emissao," +
                    " chave_acesso," +
                    " modelo_dfe, valor_dfe, data_downlaod_xml," +
                    " usuario_inclusao_id," +
                    " usuario_alteracao_id," +
                    " data_inclusao," +
                    " data_alteracao," +
                    " inativo," +
                    " observacao) " +
                    " VALUES(" +
                    " ?numero_dfe, " +
                    " ?razao_social_emitente, " +
                    " ?cnpj_emitente, " +
                    " ?uf_emitente, " +
                    " ?ie_emitente," +
                    " ?razao_social_destinatario, " +
                    " ?cnpj_destinatario, " +
                    " ?uf_destinatario, " +
                    " ?ie_destinatario, " +
                    " ?data_emissao, " +
                    " ?chave_acesso, " +
                    " ?modelo_dfe,  " +
                    " ?valor_dfe, " +
                    " ?data_downlaod_xml, " +
                    " ?usuario_inclusao_id, " +
                    " ?usuario_alteracao_id, " +
                    " ?data_inclusao, " +
                    " ?data_alteracao, " +
                    " ?inativo, " +
                    " ?observacao);", AppInfo.Configuracao.Db_nome);

                // Values are passed as typed parameters rather than concatenated into the SQL, so
                // quotes or other special characters in names and notes reach the table as plain
                // text. The sizes given match the VARCHAR lengths used throughout this DAO.
                insert.Parameters.Add("?numero_dfe", MySqlDbType.VarChar, 10, "numero_dfe").Value = objeto.NumeroDFe;
                insert.Parameters.Add("?razao_social_emitente", MySqlDbType.VarChar, 100, "razao_social_emitente").Value = objeto.RazaoSocialEmitente;
                insert.Parameters.Add("?cnpj_emitente", MySqlDbType.VarChar, 20, "cnpj_emitente").Value = objeto.CnpjEmitente;
                insert.Parameters.Add("?uf_emitente", MySqlDbType.VarChar, 2, "uf_emitente").Value = objeto.UFEmitente;
                insert.Parameters.Add("?ie_emitente", MySqlDbType.VarChar, 20, "ie_emitente").Value = objeto.IEEmitente;
                insert.Parameters.Add("?razao_social_destinatario", MySqlDbType.VarChar, 100, "razao_social_destinatario").Value = objeto.RazaoSocialDestinatario;
                insert.Parameters.Add("?cnpj_destinatario", MySqlDbType.VarChar, 20, "cnpj_destinatario").Value = objeto.CnpjDestinatario;
                insert.Parameters.Add("?uf_destinatario", MySqlDbType.VarChar, 2, "uf_destinatario").Value = objeto.UFDestinatario;
                insert.Parameters.Add("?ie_destinatario", MySqlDbType.VarChar, 20, "ie_destinatario").Value = objeto.IEDestinatario;
                insert.Parameters.Add("?data_emissao", MySqlDbType.DateTime, 20, "data_emissao").Value = objeto.DataEmissao;
                insert.Parameters.Add("?chave_acesso", MySqlDbType.VarChar, 50, "chave_acesso").Value = objeto.ChaveAcesso;
                insert.Parameters.Add("?modelo_dfe", MySqlDbType.VarChar, 2, "modelo_dfe").Value = objeto.ModeloDFe;
                insert.Parameters.Add("?valor_dfe", MySqlDbType.Decimal, 20, "valor_dfe").Value = objeto.ValorDFe;
                insert.Parameters.Add("?data_downlaod_xml", MySqlDbType.DateTime, 20, "data_downlaod_xml").Value = objeto.DataDownlaodXml;
                // The boolean Inativo is sent as a one-bit value; ToBoolean converts it back when
                // rows are read.
                insert.Parameters.Add("?inativo", MySqlDbType.Bit, 1, "inativo").Value = objeto.Inativo;
                insert.Parameters.Add("?observacao", MySqlDbType.LongText, int.MaxValue, "observacao").Value = objeto.Observacao;
                // Audit fields: the inclusion user is the logged-in user, and both alteration
                // fields start as NULL on a new row. AppInfo.UsuarioLogado must be set, otherwise
                // this line throws and the insert is never executed.
                insert.Parameters.Add("?usuario_inclusao_id", MySqlDbType.Int32, 11, "usuario_inclusao_id").Value = AppInfo.UsuarioLogado.Id;
                insert.Parameters.Add("?usuario_alteracao_id", MySqlDbType.Int32, 11, "usuario_alteracao_id").Value = DBNull.Value;
                insert.Parameters.Add("?data_inclusao", MySqlDbType.DateTime, 20, "data_inclusao").Value = DateTime.Now;
                insert.Parameters.Add("?data_alteracao", MySqlDbType.DateTime, 20, "data_alteracao").Value = DBNull.Value;

                // The connection opens only after the command is fully built; the finally block
                // closes it on every path.
                conexao.Open();
                insert.ExecuteNonQuery();
                // LastInsertedId is a long, and the cast to int assumes the key fits in Int32.
                objeto.Id = (int)insert.LastInsertedId;
                objeto.UsuarioInclusao = AppInfo.UsuarioLogado;
                objeto.DataInclusao = DateTime.Now;
                insert.Dispose();

                // Re-reads the row with a filter built from the new key, e.g. Id 42 gives " id =
                // 42". Convert.ChangeType passes the object through when T is DFeBaixados and
                // throws InvalidCastException for an unrelated T, which the catch turns into
                // default(T).
                return (T)Convert.ChangeType(Selecionar<DFeBaixados>(string.Format(" id = {0}", objeto.Id)), typeof(T));
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type, message and stack trace, so the log
                // shows where inside this method the failure happened.
                Utilitario.Log(string.Format("Ocorreu um problema ao inserir o DF-e Baixado. Detalhes: {0}", ex.ToString()), true);
                return default(T);
            }
            finally
            {
                // Close runs after the return value has been computed and also after a caught
                // exception, so no path leaves the connection open.
                conexao.Close();
            }
        }

        /// <summary>
        /// Overwrites every business column of the row whose id equals objeto.Id and stamps the
        /// alteration user and time. Returns the same object, not a re-read copy, or default(T) on
        /// failure.
        /// </summary>
        public override T Atualizar<T>(T modelo)
        {
            MySqlConnection conexao = new ConexaoDB().Conexao;
            try
            {
                DFeBaixados objeto = modelo as DFeBaixados;
                MySqlCommand update = new MySqlCommand();
                update.Connection = conexao;

                // usuario_inclusao_id and data_inclusao are absent from the SET list, so the
                // original creator and creation time in the table are kept.
                update.CommandText = string.Format("UPDATE {0}.dfe_baixado SET " +
                    " numero_dfe = ?numero_dfe," +
                    " razao_social_emitente = ?razao_social_emitente," +
                    " cnpj_emitente = ?cnpj_emitente," +
                    " uf_emitente = ?uf_emitente," +
                    " ie_emitente = ?ie_emitente," +
                    " razao_social_destinatario = ?razao_social_destinatario," +
                    " cnpj_destinatario = ?cnpj_destinatario," +
                    " uf_destinatario = ?uf_destinatario," +
                    " ie_destinatario = ?ie_destinatario," +
                    " data_emissao = ?data_emissao," +
                    " chave_acesso = ?chave_acesso," +
                    " modelo_dfe = ?modelo_dfe," +
                    " valor_dfe = ?valor_dfe," +
                    " data_downlaod_xml = ?data_downlaod_xml," +
                    " usuario_alteracao_id = ?usuario_alteracao_id," +
                    " data_alteracao = ?data_alteracao," +
                    " inativo = ?inativo," +
                    " observacao = ?observacao " +
                    " WHERE id = ?id; ", AppInfo.Configuracao.Db_nome);

                update.Parameters.Add("?numero_dfe", MySqlDbType.VarChar, 10, "numero_dfe").Value = objeto.NumeroDFe;
                update.Parameters.Add("?razao_social_emitente", MySqlDbType.VarChar, 100, "razao_social_emitente").Value = objeto.RazaoSocialEmitente;
                update.Parameters.Add("?cnpj_emitente", MySqlDbType.VarChar, 20, "cnpj_emitente").Value = objeto.CnpjEmitente;
                update.Parameters.Add("?uf_emitente", MySqlDbType.VarChar, 2, "uf_emitente").Value = objeto.UFEmitente;
                update.Parameters.Add("?ie_emitente", MySqlDbType.VarChar, 20, "ie_emitente").Value = objeto.IEEmitente;
                update.Parameters.Add("?razao_social_destinatario", MySqlDbType.VarChar, 100, "razao_social_destinatario").Value = objeto.RazaoSocialDestinatario;
                update.Parameters.Add("?cnpj_destinatario", MySqlDbType.VarChar, 20, "cnpj_destinatario").Value = objeto.CnpjDestinatario;
                update.Parameters.Add("?uf_destinatario", MySqlDbType.VarChar, 2, "uf_destinatario").Value = objeto.UFDestinatario;
                update.Parameters.Add("?ie_destinatario", MySqlDbType.VarChar, 20, "ie_destinatario").Value = objeto.IEDestinatario;
                update.Parameters.Add("?data_emissao", MySqlDbType.DateTime, 20, "data_emissao").Value = objeto.DataEmissao;
                update.Parameters.Add("?chave_acesso", MySqlDbType.VarChar, 50, "chave_acesso").Value = objeto.ChaveAcesso;
                update.Parameters.Add("?modelo_dfe", MySqlDbType.VarChar, 2, "modelo_dfe").Value = objeto.ModeloDFe;
                update.Parameters.Add("?valor_dfe", MySqlDbType.Decimal, 20, "valor_dfe").Value = objeto.ValorDFe;
                update.Parameters.Add("?data_downlaod_xml", MySqlDbType.DateTime, 20, "data_downlaod_xml").Value = objeto.DataDownlaodXml;
                update.Parameters.Add("?inativo", MySqlDbType.Bit, 1, "inativo").Value = objeto.Inativo;
                update.Parameters.Add("?observacao", MySqlDbType.LongText, int.MaxValue, "observacao").Value = objeto.Observacao;
                // The alteration user is always the currently logged-in user, whatever
                // objeto.UsuarioAlteracao held before the call.
                update.Parameters.Add("?usuario_alteracao_id", MySqlDbType.Int32, 11, "usuario_alteracao_id").Value = AppInfo.UsuarioLogado.Id;
                update.Parameters.Add("?data_alteracao", MySqlDbType.DateTime, 20, "data_alteracao").Value = DateTime.Now;
                // If objeto.Id matches no row, ExecuteNonQuery affects zero rows without raising
                // an error, and the object is still returned with its alteration fields updated.
                update.Parameters.Add("?id", MySqlDbType.Int32, 11, "id").Value = objeto.Id;

                conexao.Open();
                update.ExecuteNonQuery();
                objeto.UsuarioAlteracao = AppInfo.UsuarioLogado;
                objeto.DataAlteracao = DateTime.Now;
                update.Dispose();

                // Returns the caller's own object; values changed in the database by triggers or
                // defaults are not reflected in it.
                return (T)Convert.ChangeType(objeto, typeof(T));
            }
            catch (Exception ex)
            {
                Utilitario.Log(string.Format("Ocorreu um problema ao atualizar o DF-e Baixado. Detalhes: {0}", ex.ToString()), true);
                return default(T);
            }
            finally
            {
                conexao.Close();
            }
        }

        /// <summary>
        /// Deletes the row whose id equals objeto.Id. The value returned is the result of
        /// Selecionar with an empty filter, not the deleted object, or default(T) if any step
        /// throws.
        /// </summary>
        public override T Deletar<T>(T modelo, bool update = false)
        {
            MySqlConnection conexao = new ConexaoDB().Conexao;
            try
            {
                DFeBaixados objeto = modelo as DFeBaixados;

                // {1} is the database name and {0} the integer Id, so Id 7 on database "db" gives
                // "DELETE FROM db.dfe_baixado WHERE Id = 7". The SQL text is stored in dmlSQL,
                // which every query method of this instance overwrites.
                dmlSQL = string.Format("DELETE FROM {1}.dfe_baixado WHERE Id = {0}", objeto.Id, AppInfo.Configuracao.Db_nome);

                conexao.Open();

                MySqlCommand delete = new MySqlCommand(dmlSQL, conexao);
                delete.ExecuteNonQuery();
                delete.Dispose();

                // The deleted object is replaced by the result of Selecionar with an empty filter,
                // so the object reference that was deleted is not what the caller receives.
                objeto = Selecionar<DFeBaixados>(string.Empty);

                return (T)Convert.ChangeType(objeto, typeof(T));
            }
            catch (Exception ex)
            {
                Utilitario.Log(string.Format("Ocorreu um problema ao deletar o DF-e baixado. Detalhes: {0}", ex.ToString()), true);
                return default(T);
            }
            finally
            {
                conexao.Close();
            }
        }

        /// <summary>
        /// Pure pass-through: the single-row lookup used by Inserir and Deletar is whatever the
        /// base class implements.
        /// </summary>
        public override T Selecionar<T>(string filtro)
        {
            return base.Selecionar<T>(filtro);
        }

        /// <summary>
        /// Reads every row matching filtro, or the whole table when filtro is null or empty, into a
        /// list of T. Each row becomes a DFeBaixados with its audit users resolved, but its Item
        /// list is left unloaded.
        /// </summary>
        public override List<T> Listar<T>(string filtro)
        {
            MySqlConnection conexao = new ConexaoDB().Conexao;
            try
            {
                conexao.Open();
                // The list is typed List<T> but used through the non-generic IList, so Add throws
                // ArgumentException when a DFeBaixados cannot be stored as T. The catch then
                // returns an empty list.
                IList listar = new List<T>();
                MySqlCommand select = null;

                // A null or empty filter selects the whole table; any other text is treated as a
                // WHERE condition.
                if (string.IsNullOrEmpty(filtro))
                {
                    dmlSQL = string.Format(consulta, AppInfo.Configuracao.Db_nome);
                    select = new MySqlCommand(dmlSQL, conexao);
                }
                else
                {
                    dmlSQL = string.Format(consultaFiltro, AppInfo.Configuracao.Db_nome);
                    // The filter text is appended unchanged, so the caller is responsible for its
                    // SQL syntax and for any quoting of values inside it.
                    select = new MySqlCommand(dmlSQL + filtro, conexao);
                }

                MySqlDataReader query = select.ExecuteReader();
                while (query.Read())
                {
                    DFeBaixados objeto = new DFeBaixados();
                    // The key is read with GetInt32 directly; every other column goes through
                    // ObjectUtil conversion helpers.
                    objeto.Id = query.GetInt32("Id");
                    objeto.NumeroDFe = ObjectUtil.GetSafeString(query["numero_dfe"]);
                    objeto.RazaoSocialEmitente = ObjectUtil.GetSafeString(query["razao_social_emitente"]);
                    objeto.CnpjEmitente = ObjectUtil.GetSafeString(query["cnpj_emitente"]);
                    objeto.UFEmitente = ObjectUtil.GetSafeString(query["uf_emitente"]);
                    objeto.IEEmitente = ObjectUtil.GetSafeString(query["ie_emitente"]);
                    objeto.RazaoSocialDestinatario = ObjectUtil.GetSafeString(query["razao_social_destinatario"]);
                    objeto.CnpjDestinatario = ObjectUtil.GetSafeString(query["cnpj_destinatario"]);
                    objeto.UFDestinatario = ObjectUtil.GetSafeString(query["uf_destinatario"]);
                    objeto.IEDestinatario = ObjectUtil.GetSafeString(query["ie_destinatario"]);
                    objeto.DataEmissao = ObjectUtil.GetDateTimeDB(query["data_emissao"]);
                    objeto.ChaveAcesso = ObjectUtil.GetSafeString(query["chave_acesso"]);
                    objeto.ModeloDFe = ObjectUtil.GetSafeString(query["modelo_dfe"]);
                    objeto.ValorDFe = ObjectUtil.ToDecimal(query["valor_dfe"]);
                    objeto.DataDownlaodXml = ObjectUtil.GetDateTimeDB(query["data_downlaod_xml"]);
                    // A new UsuarioDAO is created for each row, and its two GetUsuarioRegistro
                    // calls turn the stored user ids into user objects, adding lookups per row on
                    // top of this query.
                    UsuarioDAO usuarioDAO = new UsuarioDAO();
                    objeto.DataInclusao = ObjectUtil.GetDateTimeDB(query["data_inclusao"]);
                    objeto.DataAlteracao = ObjectUtil.GetDateTimeDB(query["data_alteracao"]);
                    objeto.UsuarioInclusao = usuarioDAO.GetUsuarioRegistro(query["usuario_inclusao_id"], true);
                    objeto.UsuarioAlteracao = usuarioDAO.GetUsuarioRegistro(query["usuario_alteracao_id"], true);
                    objeto.Observacao = ObjectUtil.GetSafeString(query["Observacao"]);
                    objeto.Inativo = ObjectUtil.ToBoolean(query["inativo"]);
                    listar.Add(objeto);
                }
                // The reader and command are disposed before returning; the finally block still
                // closes the connection afterwards.
                query.Dispose();
                select.Dispose();

                // OfType<T> turns the untyped IList back into a List<T>. Every item was already
                // accepted by the underlying List<T>, so no rows are dropped here.
                return listar.OfType<T>().ToList();
            }
            catch (Exception ex)
            {
                Utilitario.Log(string.Format("Ocorreu um problema ao selecionar o DF-e baixado. Detalhes: {0}", ex.ToString()), true);
                // An empty list is returned both on failure and when no row matches, so the two
                // cases look the same to a caller that does not read the log.
                return new List<T>();
            }
            finally
            {
                conexao.Close();
            }
        }

        /// <summary>
        /// Same query and mapping as Listar, returning plain objects. It differs in that it also
        /// loads each row's events into Item.
        /// </summary>
        public override List<object> ListarObjetos(string filtro)
        {
            MySqlConnection conexao = new ConexaoDB().Conexao;
            try
            {
                conexao.Open();
                IList listar = new List<object>();
                MySqlCommand select = null;

                if (string.IsNullOrEmpty(filtro))
                {
                    dmlSQL = string.Format(consulta, AppInfo.Configuracao.Db_nome);
                    select = new MySqlCommand(dmlSQL, conexao);
                }
                else
                {
                    dmlSQL = string.Format(consultaFiltro, AppInfo.Configuracao.Db_nome);
                    select = new MySqlCommand(dmlSQL + filtro, conexao);
                }

                MySqlDataReader query = select.ExecuteReader();
                while (query.Read())
                {
                    DFeBaixados objeto = new DFeBaixados();
                    objeto.Id = query.GetInt32("Id");
                    objeto.NumeroDFe = ObjectUtil.GetSafeString(query["numero_dfe"]);
                    objeto.RazaoSocialEmitente = ObjectUtil.GetSafeString(query["razao_social_emitente"]);
                    objeto.CnpjEmitente = ObjectUtil.GetSafeString(query["cnpj_emitente"]);
                    objeto.UFEmitente = ObjectUtil.GetSafeString(query["uf_emitente"]);
                    objeto.IEEmitente = ObjectUtil.GetSafeString(query["ie_emitente"]);
                    objeto.RazaoSocialDestinatario = ObjectUtil.GetSafeString(query["razao_social_destinatario"]);
                    objeto.CnpjDestinatario = ObjectUtil.GetSafeString(query["cnpj_destinatario"]);
                    objeto.UFDestinatario = ObjectUtil.GetSafeString(query["uf_destinatario"]);
                    objeto.IEDestinatario = ObjectUtil.GetSafeString(query["ie_destinatario"]);
                    objeto.DataEmissao = ObjectUtil.GetDateTimeDB(query["data_emissao"]);
                    objeto.ChaveAcesso = ObjectUtil.GetSafeString(query["chave_acesso"]);
                    objeto.ModeloDFe = ObjectUtil.GetSafeString(query["modelo_dfe"]);
                    objeto.ValorDFe = ObjectUtil.ToDecimal(query["valor_dfe"]);
                    objeto.DataDownlaodXml = ObjectUtil.GetDateTimeDB(query["data_downlaod_xml"]);
                    // The only reader here that fills Item: one extra DFeBaixadosEventoDAO.Listar
                    // call per row, with a filter such as "dfe_baixado_id = 42" for the row whose
                    // Id is 42. Reading 100 rows therefore triggers 100 event queries.
                    objeto.Item = new DFeBaixadosEventoDAO().Listar<DFeBaixadosEvento>(string.Format("dfe_baixado_id = {0}", objeto.Id));
                    UsuarioDAO usuarioDAO = new UsuarioDAO();
                    objeto.DataInclusao = ObjectUtil.GetDateTimeDB(query["data_inclusao"]);
                    objeto.DataAlteracao = ObjectUtil.GetDateTimeDB(query["data_alteracao"]);
                    objeto.UsuarioInclusao = usuarioDAO.GetUsuarioRegistro(query["usuario_inclusao_id"], true);
                    objeto.UsuarioAlteracao = usuarioDAO.GetUsuarioRegistro(query["usuario_alteracao_id"], true);
                    objeto.Observacao = ObjectUtil.GetSafeString(query["Observacao"]);
                    objeto.Inativo = ObjectUtil.ToBoolean(query["inativo"]);
                    listar.Add(objeto);
                }
                query.Dispose();
                select.Dispose();

                // Every item is a DFeBaixados, so OfType<object> keeps all of them and only
                // changes the list's static type.
                return listar.OfType<object>().ToList();
            }
            catch (Exception ex)
            {
                Utilitario.Log(string.Format("Ocorreu um problema ao selecionar o DF-e baixado. Detalhes: {0}", ex.ToString()), true);
                return new List<object>();
            }
            finally
            {
                conexao.Close();
            }
        }
    
        /// <summary>
        /// Returns one DFeBaixados for the filter, or null when no row matches or an exception
        /// occurs; Item and the other extras follow the same mapping as Listar.
        /// </summary>
        public DFeBaixados SelecionarDFeBaixado(string filtro)
        {
            MySqlConnection conexao = new ConexaoDB().Conexao;
            try
            {
                conexao.Open();
                MySqlCommand select = null;

                if (string.IsNullOrEmpty(filtro))
                {
                    dmlSQL = string.Format(consulta, AppInfo.Configuracao.Db_nome);
                    select = new MySqlCommand(dmlSQL, conexao);
                }
                else
                {
                    dmlSQL = string.Format(consultaFiltro, AppInfo.Configuracao.Db_nome);
                    select = new MySqlCommand(dmlSQL + filtro, conexao);
                }

                MySqlDataReader query = select.ExecuteReader();
                // objeto starts as null and stays null when the query returns no rows, which is
                // what the caller receives in that case.
                DFeBaixados objeto = null;
                // Each row read replaces objeto, so when the filter matches several rows the last
                // one in the reader's order is returned; for example, three matching rows yield
                // the third.
                while (query.Read())
                {
                    objeto = new DFeBaixados();
                    objeto.Id = query.GetInt32("Id");
                    objeto.NumeroDFe = ObjectUtil.GetSafeString(query["numero_dfe"]);
                    objeto.RazaoSocialEmitente = ObjectUtil.GetSafeString(query["razao_social_emitente"]);
                    objeto.CnpjEmitente = ObjectUtil.GetSafeString(query["cnpj_emitente"]);
                    objeto.UFEmitente = ObjectUtil.GetSafeString(query["uf_emitente"]);
                    objeto.IEEmitente = ObjectUtil.GetSafeString(query["ie_emitente"]);
                    objeto.RazaoSocialDestinatario = ObjectUtil.GetSafeString(query["razao_social_destinatario"]);
                    objeto.CnpjDestinatario = ObjectUtil.GetSafeString(query["cnpj_destinatario"]);
                    objeto.UFDestinatario = ObjectUtil.GetSafeString(query["uf_destinatario"]);
                    objeto.IEDestinatario = ObjectUtil.GetSafeString(query["ie_destinatario"]);
                    objeto.DataEmissao = ObjectUtil.GetDateTimeDB(query["data_emissao"]);
                    objeto.ChaveAcesso = ObjectUtil.GetSafeString(query["chave_acesso"]);
                    objeto.ModeloDFe = ObjectUtil.GetSafeString(query["modelo_dfe"]);
                    objeto.ValorDFe = ObjectUtil.ToDecimal(query["valor_dfe"]);
                    objeto.DataDownlaodXml = ObjectUtil.GetDateTimeDB(query["data_downlaod_xml"]);
                    UsuarioDAO usuarioDAO = new UsuarioDAO();
                    objeto.DataInclusao = ObjectUtil.GetDateTimeDB(query["data_inclusao"]);
                    objeto.DataAlteracao = ObjectUtil.GetDateTimeDB(query["data_alteracao"]);
                    objeto.UsuarioInclusao = usuarioDAO.GetUsuarioRegistro(query["usuario_inclusao_id"], true);
                    objeto.UsuarioAlteracao = usuarioDAO.GetUsuarioRegistro(query["usuario_alteracao_id"], true);
                    objeto.Observacao = ObjectUtil.GetSafeString(query["Observacao"]);
                    objeto.Inativo = ObjectUtil.ToBoolean(query["inativo"]);
                }
                query.Dispose();
                select.Dispose();

                return objeto;
            }
            catch (Exception ex)
            {
                // The message text is shared with Listar and ListarObjetos, so the stack trace
                // included via ex.ToString() is what tells the three callers apart in the log.
                Utilitario.Log(string.Format("Ocorreu um problema ao selecionar o DF-e baixado. Detalhes: {0}", ex.ToString()), true);
                // A failure and an empty result both produce null here, so callers cannot tell
                // them apart without the log.
                return null;
            }
            finally
            {
                // Runs after the return value is computed, also after a caught exception, so every
                // path closes the connection.
                conexao.Close();
            }
        }
    }
}
