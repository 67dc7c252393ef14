using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

// Conectores MySql
using MySql.Data.MySqlClient;

// Utilitarios
using DalneBex.Utilitarios;
using DalneBex.Modelos;
using DalneBex.Padrao;
using DalneBex.DB;

namespace DalneBex.ModelosDAO { public class CidadeDAO : ModeloPadraoDAO {

#region Construtores

/// <summary>
/// Construtor padrão da classe
/// </summary>
public CidadeDAO() {

}

#endregion

/// <summary>
/// Função que insert um Cidade no banco de dados
/// </summary>
public override T Inserir<T>(T modelo) {
    //--------------------------------------------
    // Abrindo Conexão
    //--------------------------------------------
    MySqlConnection _Conn = new ConexaoDB().Conexao;

    // Any failure, including a Cidade that is not the right type and so gives null from the cast,
    // is logged and turned into default(T). Callers must check for null instead of catching an
    // exception.
    try {
        //--------------------------------------------
        // Cria conversor de tipo modelo
        //--------------------------------------------
        Cidade cidade = modelo as Cidade;
        //--------------------------------------------

        dmlSQL = string.Format("INSERT INTO {9}.cidade(" +

          "  uf,  codigo_ibge,  nome,  inativo,  observacao,  usuario_inclusao_id,  usuario_alteracao_id,  data_inclusao,  data_alteracao" +
          ")" +
          "  VALUES" +
          "(" +
          "  {0},  {1},  {2},  {3},  {4},  {5},  {6},  {7},  {8}" +
          "); select last_insert_id();",

          // Field=uf, Type=varchar(2), Null=NO, Key=, Default=, Extra=

            "@uf",

          // Field=codigo_ibge, Type=int(11), Null=NO, Key=, Default=0, Extra=
              cidade.CodigoIbge,
          // Field=nome, Type=varchar(255), Null=NO, Key=, Default=, Extra=

            "@nome",

          // Field=inativo, Type=tinyint(1), Null=NO, Key=, Default=0, Extra=
            ((cidade.Inativo == true) ? "1" : "0"),

          // Field=observacao, Type=varchar(255), Null=NO, Key=, Default=, Extra=

            "@observacao",

          // Field=usuario_inclusao_id, Type=int(11), Null=NO, Key=, Default=1, Extra=
            (AppInfo.UsuarioLogado == null ? "null" : AppInfo.UsuarioLogado.Id.ToString()),
          // Field=usuario_alteracao_id, Type=int(11), Null=NO, Key=, Default=1, Extra=
           "null",
          // Field=data_inclusao, Type=datetime, Null=NO, Key=, Default=0000-00-00 00:00:00, Extra=
            ObjectUtil.DateTimeSQL(DateTime.Now, false),

          // Field=data_alteracao, Type=datetime, Null=NO, Key=, Default=0000-00-00 00:00:00, Extra=
            "null",
          AppInfo.Configuracao.Db_nome
        );

        _Conn.Open();
        MySqlCommand _Cmd = new MySqlCommand(dmlSQL, _Conn);
        // Only uf, nome and observacao are bound as parameters; their "@..." names were formatted
        // into the SQL text above. The lengths 2 and 255 match the column widths in the field
        // notes.
        _Cmd.Parameters.AddWithValue("@uf", ObjectUtil.StringExata(cidade.Uf,2,false));
        _Cmd.Parameters.AddWithValue("@nome", ObjectUtil.StringExata(cidade.Nome,255,false));
        // observacao is noted as NOT NULL, so a null Observacao is sent as an empty string.
        _Cmd.Parameters.AddWithValue("@observacao", cidade.Observacao ?? string.Empty);
        // The INSERT returns no result set, so ExecuteScalar reads the trailing select
        // last_insert_id(), which gives the id generated on this same connection.
        cidade.Id = Convert.ToInt32(_Cmd.ExecuteScalar());
        cidade.DataInclusao = DateTime.Now;
        cidade.UsuarioInclusao = AppInfo.UsuarioLogado;
        _Cmd.Dispose();

        // The model handed back is whatever Selecionar yields for " id = N" (for example " id =
        // 57"), not the caller's instance. The caller's instance still gets Id, DataInclusao and
        // UsuarioInclusao, because the as cast keeps the same reference.
        return (T) Convert.ChangeType(Selecionar<Cidade>(string.Format(" id = {0}", cidade.Id)), typeof(T));

    } catch (Exception err) {

        // The second argument is true here and in every other handler in this class.
        Utilitario.Log(string.Format("Ocorreu um problema ao inserir a cidade. Detalhes: {0}", err.ToString()), true);
        return default(T);
    } finally {
        //--------------------------------------------
        // Fechando Conexão
        //--------------------------------------------
        _Conn.Close();
        //--------------------------------------------
    }
}


/// <summary>
/// Função que altera um Cidade no banco de dados
/// </summary>
public override T Atualizar<T>(T modelo) {
    //--------------------------------------------
    // Abrindo Conexão
    //--------------------------------------------
    MySqlConnection _Conn = new ConexaoDB().Conexao;

    // Atualizar formats AppInfo.UsuarioLogado.Id without a null check. With no logged user that
    // throws, and the catch returns default(T).
    try {
        //--------------------------------------------
        // Cria conversor de tipo modelo
        //--------------------------------------------
        Cidade cidade = modelo as Cidade;
        //--------------------------------------------
        dmlSQL = string.Format("UPDATE {8}.cidade SET" +

          "  uf = {0}," +
          "  codigo_ibge = {1}," +
          "  nome = {2}," +
          "  inativo = {3}," +
          "  observacao = {4}," +
          "  usuario_alteracao_id = {5}," +
          "  data_alteracao = {6} " +

          "WHERE id = {7}; ",

          // Field=uf, Type=varchar(2), Null=NO, Key=, Default=, Extra=
            "@uf",

          // Field=codigo_ibge, Type=int(11), Null=NO, Key=, Default=0, Extra=
              cidade.CodigoIbge,
          // Field=nome, Type=varchar(255), Null=NO, Key=, Default=, Extra=

            "@nome",

          // Field=inativo, Type=tinyint(1), Null=NO, Key=, Default=0, Extra=
            ((cidade.Inativo == true) ? "1" : "0"),

          // Field=observacao, Type=varchar(255), Null=NO, Key=, Default=, Extra=

            "@observacao",

          // Field=usuario_alteracao_id, Type=int(11), Null=NO, Key=, Default=1, Extra=

          AppInfo.UsuarioLogado.Id,

          // Field=data_alteracao, Type=datetime, Null=NO, Key=, Default=0000-00-00 00:00:00, Extra=
            ObjectUtil.DateTimeSQL(DateTime.Now, false),

          cidade.Id,
		  AppInfo.Configuracao.Db_nome
        );

        _Conn.Open();
        MySqlCommand _Cmd = new MySqlCommand(dmlSQL, _Conn);
        _Cmd.Parameters.AddWithValue("@uf", ObjectUtil.StringExata(cidade.Uf,2,false));
        _Cmd.Parameters.AddWithValue("@nome", ObjectUtil.StringExata(cidade.Nome,255,false));
        _Cmd.Parameters.AddWithValue("@observacao", cidade.Observacao ?? string.Empty);
        // The affected-row count is not checked, so an Id with no matching row still returns the
        // model as if it had been updated.
        _Cmd.ExecuteNonQuery();
        // This takes a second DateTime.Now, so it can differ slightly from the data_alteracao
        // value written by the UPDATE.
        cidade.DataAlteracao = DateTime.Now;
        cidade.UsuarioAlteracao = AppInfo.UsuarioLogado;
        _Cmd.Dispose();

        // The same instance is returned without re-reading the row, unlike Inserir.
        return (T) Convert.ChangeType(cidade, typeof(T));

    } catch (Exception err) {

        Utilitario.Log(string.Format("Ocorreu um problema ao atualizar a cidade. Detalhes: {0}", err.ToString()), true);
        return default(T);
    } finally {
        //--------------------------------------------
        // Fechando Conexão
        //--------------------------------------------
        _Conn.Close();
        //--------------------------------------------
    }
}

/// <summary>
/// Função utilizada para excluir um Cidade do banco de dados
/// </summary>
/// <param name="modelo">Objeto do Cidade</param>
/// <param name="update">Informa se é update ou delete</param>
/// <returns>Retorna o próprio objeto</returns>
public override T Deletar<T>(T modelo, bool update = false) {
    //--------------------------------------------
    // Abrindo Conexão
    //--------------------------------------------
    MySqlConnection _Conn = new ConexaoDB().Conexao;

    try {
        //--------------------------------------------
        // Cria conversor de tipo modelo
        //--------------------------------------------
        Cidade cidade = modelo as Cidade;
        //--------------------------------------------

        dmlSQL = string.Format("DELETE FROM {1}.cidade WHERE Id = {0}", cidade.Id, AppInfo.Configuracao.Db_nome);

        // Id is an int, so formatting it into the SQL text yields a plain number.
        _Conn.Open();
        MySqlCommand _Cmd = new MySqlCommand(dmlSQL, _Conn);
        _Cmd.ExecuteNonQuery();
        _Cmd.Dispose();
        // The result is what Selecionar gives for an empty filter, not the deleted model.
        cidade = Selecionar<Cidade>(string.Empty);

        return (T)Convert.ChangeType(cidade, typeof(T));

    } catch (Exception err) {
        Utilitario.Log(string.Format("Ocorreu um problema ao deletar o cidade. Detalhes: {0}", err.ToString()), true);
        return default(T);
    } finally {
        //--------------------------------------------
        // Fechando Conexão
        //--------------------------------------------
        _Conn.Close();
        //--------------------------------------------
    }
}

/// <summary>
/// Seleciona um Cidade
/// </summary>
/// <param name="filtro">SQL onde</param>
/// <returns>Retorna um objeto do cidade</returns>
public override T Selecionar<T>(string filtro) {
    return base.Selecionar<T>(filtro);
}

/// <summary>
/// Seleciona vários Cidades
/// </summary>
/// <param name="filtro">SQL onde</param>
/// <returns>Retorna uma Lista de Cidades</returns>
public override List<T> Listar<T>(string filtro) {
    //--------------------------------------------
    // Abrindo Conexão
    //--------------------------------------------
    MySqlConnection _Conn = new ConexaoDB().Conexao;

    try {
        _Conn.Open();
        // A non-generic IList lets a Cidade be added whatever T is. The OfType<T> at the end drops
        // rows that are not T, so a T unrelated to Cidade yields an empty list.
        System.Collections.IList _ListCidades = new List<T>();

        MySqlCommand _Cmd = null;

        //--------------------------------------------
        if (string.IsNullOrEmpty(filtro)) {
            // A null or empty filter selects every row with no WHERE.
            dmlSQL =
              string.Format("SELECT " +

                  "  id ,  nome ,  codigo_ibge ,  uf ,  inativo,  observacao,  " +
                  "usuario_inclusao_id, usuario_alteracao_id, data_inclusao, data_alteracao " +
                  "FROM {0}.cidade ",
			  AppInfo.Configuracao.Db_nome);

            _Cmd = new MySqlCommand(dmlSQL, _Conn);
        }

        // se o filtro for uma instrução sql faz a instrução where
        else {

            // The filter is appended verbatim after "WHERE ", so it must be a complete SQL
            // condition, for example " id = 57" as Inserir passes.
            dmlSQL =
              string.Format("SELECT " +

                  "  id ,  nome ,  codigo_ibge ,  uf ,  inativo,  observacao,  " +
		              "usuario_inclusao_id, usuario_alteracao_id, data_inclusao, data_alteracao " +
                  "FROM {0}.cidade " +
                  "WHERE ",
				  AppInfo.Configuracao.Db_nome);

            //monta o where
            _Cmd = new MySqlCommand(dmlSQL + filtro, _Conn);
        }
        //--------------------------------------------

        MySqlDataReader _Reader = _Cmd.ExecuteReader();
        //--------------------------------------------
        while (_Reader.Read()) {

            // Instancia um objeto de Cidades
            var _ObjCidades = new Cidade();

            // Preenche o objeto com base no retorno do banco 
            _ObjCidades.Id                      = _Reader.GetInt32("Id");
            // GetString and GetInt32 throw on a NULL column. One bad row sends the whole call to
            // the catch and returns an empty list.
            _ObjCidades.Nome                    = _Reader.GetString("nome");
            _ObjCidades.Uf                      = _Reader.GetString("uf");
            _ObjCidades.CodigoIbge              = _Reader.GetInt32("codigo_ibge");
            // Inserir writes null to data_alteracao and usuario_alteracao_id, so until the row is
            // updated these raw values are DBNull.
            _ObjCidades.DataInclusao            = ObjectUtil.GetDateTimeDB(_Reader["data_inclusao"]);
            _ObjCidades.DataAlteracao           = ObjectUtil.GetDateTimeDB(_Reader["data_alteracao"]);
            {
                UsuarioDAO dao = new UsuarioDAO();
                // A UsuarioDAO lookup runs for each row while this reader is still open on _Conn.
                _ObjCidades.UsuarioInclusao     = dao.GetUsuarioRegistro(_Reader["usuario_inclusao_id"], true);
                _ObjCidades.UsuarioAlteracao    = dao.GetUsuarioRegistro(_Reader["usuario_alteracao_id"], true);
            }
            
 
            _ObjCidades.Observacao = _Reader.GetString("observacao");
            // inativo is tinyint(1); Inserir and Atualizar write it as the literal 1 or 0.
            _ObjCidades.Inativo = _Reader.GetBoolean("inativo");

            // Adiciona objeto na lista
            _ListCidades.Add(_ObjCidades);
        }
        //--------------------------------------------
        _Reader.Dispose();
        // The reader and command are disposed only on success, but the finally always closes the
        // connection.
        _Cmd.Dispose();
        //--------------------------------------------
        return _ListCidades.OfType<T>().ToList();

    } catch (Exception err) {
        // An empty list means either no matching rows or a logged error; the caller cannot tell
        // which.
        Utilitario.Log(string.Format("Ocorreu um problema ao selecionar as cidade. Detalhes: {0}", err.ToString()), true);
        return new List<T>();
    } finally {
        //--------------------------------------------
        // Fechando Conexão
        //--------------------------------------------
        _Conn.Close();
        //--------------------------------------------
    }
}

/// <summary>
/// Função que checa se existe cidade cadastrada
/// </summary>
/// <returns>Retorna um int com a quantidade de cidade.</returns>
public int VerificarTemCidade()
{
    // Stays 0 if the scalar cannot be parsed.
    int qtdRecord = 0;

    //--------------------------------------------
    // Abrindo Conexão
    //--------------------------------------------
    MySqlCommand _Cmd = new MySqlCommand();
    // Open runs outside the try, and there is no catch here. Unlike the other methods, connection
    // and query errors reach the caller.
    _Cmd.Connection = new ConexaoDB().Conexao;
    _Cmd.Connection.Open();
    //--------------------------------------------
    _Cmd.CommandText = string.Format("SELECT COUNT(id) FROM {0}.cidade", AppInfo.Configuracao.Db_nome);

    try {
        // COUNT(id) always returns one row, so ExecuteScalar returns a number even for an empty
        // table.
        int.TryParse(_Cmd.ExecuteScalar().ToString(), out qtdRecord);
    } finally {
        _Cmd.Connection.Close();
    }
    return qtdRecord;
}

/// <summary>
/// Seleciona vários Cidades
/// </summary>
/// <param name="filtro">SQL onde</param>
/// <returns>Retorna uma Lista de Cidades</returns>
public override List<Object> ListarObjetos(string filtro) {
    //--------------------------------------------
    // Abrindo Conexão
    //--------------------------------------------
    MySqlConnection _Conn = new ConexaoDB().Conexao;

    // This has the same query and row mapping as Listar. A column change must be made in both
    // methods.
    try {
        _Conn.Open();
        // OfType<object> keeps every row, so unlike Listar nothing is filtered by type.
        System.Collections.IList _ListCidades = new List<Object>();

        MySqlCommand _Cmd = null;

        //--------------------------------------------
        if (string.IsNullOrEmpty(filtro)) {
            dmlSQL =
              string.Format("SELECT " +

                  "  id ,  nome ,  codigo_ibge ,  uf ,  inativo,  observacao,  " +
                  "usuario_inclusao_id, usuario_alteracao_id, data_inclusao, data_alteracao " +
                  "FROM {0}.cidade ",
			  AppInfo.Configuracao.Db_nome);

            _Cmd = new MySqlCommand(dmlSQL, _Conn);
        }

        // se o filtro for uma instrução sql faz a instrução where
        else {

            dmlSQL =
              string.Format("SELECT " +

                  "  id ,  nome ,  codigo_ibge ,  uf ,  inativo,  observacao,  " +
		              "usuario_inclusao_id, usuario_alteracao_id, data_inclusao, data_alteracao " +
                  "FROM {0}.cidade " +
                  "WHERE ",
				  AppInfo.Configuracao.Db_nome);

            //monta o where
            _Cmd = new MySqlCommand(dmlSQL + filtro, _Conn);
        }
        //--------------------------------------------

        MySqlDataReader _Reader = _Cmd.ExecuteReader();
        //--------------------------------------------
        while (_Reader.Read()) {

            // Instancia um objeto de Cidades
            var _ObjCidades = new Cidade();

            // Preenche o objeto com base no retorno do banco 
            _ObjCidades.Id                      = _Reader.GetInt32("Id");
            _ObjCidades.Nome                    = _Reader.GetString("nome");
            _ObjCidades.Uf                      = _Reader.GetString("uf");
            _ObjCidades.CodigoIbge              = _Reader.GetInt32("codigo_ibge");
            _ObjCidades.DataInclusao            = ObjectUtil.GetDateTimeDB(_Reader["data_inclusao"]);
            _ObjCidades.DataAlteracao           = ObjectUtil.GetDateTimeDB(_Reader["data_alteracao"]);
            {
                UsuarioDAO dao = new UsuarioDAO();
                _ObjCidades.UsuarioInclusao     = dao.GetUsuarioRegistro(_Reader["usuario_inclusao_id"], true);
                _ObjCidades.UsuarioAlteracao    = dao.GetUsuarioRegistro(_Reader["usuario_alteracao_id"], true);
            }
            
 
            _ObjCidades.Observacao = _Reader.GetString("Observacao");
            _ObjCidades.Inativo = _Reader.GetBoolean("inativo");

            // Adiciona objeto na lista
            _ListCidades.Add(_ObjCidades);
        }
        //--------------------------------------------
        _Reader.Dispose();
        _Cmd.Dispose();
        //--------------------------------------------
        return _ListCidades.OfType<object>().ToList();

    } catch (Exception err) {
        // Same rule as Listar: errors come back as an empty list.
        Utilitario.Log(string.Format("Ocorreu um problema ao selecionar as cidade. Detalhes: {0}", err.ToString()), true);
        return new List<object>();
    } finally {
        //--------------------------------------------
        // Fechando Conexão
        //--------------------------------------------
        _Conn.Close();
        //--------------------------------------------
    }
}
}
}
