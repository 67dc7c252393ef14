/*
 * Integration tests for the DAOs on the shared database. Each test starts with Ambiente.Entrar, so
 * ADMIN is the logged-in user and is expected in every UsuarioInclusao and UsuarioAlteracao.
 * Ambiente.Responder presses the buttons of warning dialogs, and Single checks that exactly one
 * dialog appeared. The test values contain apostrophes and backslashes so that the SQL quoting is
 * exercised on both the write and the read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalneBex.DB;
using DalneBex.Modelos;
using DalneBex.ModelosDAO;
using DalneBex.Utilitarios;
using Xunit;

namespace DalneBex.Tests
{
    [Collection("Banco")]
    public class DAOTests
    {
        public DAOTests()
        {
            // Runs before each test, which reloads the configuration and logs in ADMIN again.
            Ambiente.Entrar();
        }

        [Fact]
        public void UsuarioGravaSenhaCriptografadaAtualizaListaSemSupervisorEExclui()
        {
            UsuarioDAO dao = new UsuarioDAO();
            // Salvar sees Id 0 and inserts; the test expects the returned model to hold the hashed
            // password and the unchanged name and observation.
            Usuario usuario = new Usuario { Nome = "Maria d'Ávila", Login = "MARIA", Senha = "segredo", Observacao = @"C:\temp" }.Salvar<Usuario>();

            Assert.Equal(Utilitario.Criptografar("segredo"), usuario.Senha);
            Assert.Equal("Maria d'Ávila", usuario.Nome);
            Assert.Equal(@"C:\temp", usuario.Observacao);
            Assert.Equal("ADMIN", usuario.UsuarioInclusao.Login);

            usuario.Nome = "Maria Silva";
            usuario.GrupoUsuario = new GrupoUsuarioDAO().GetGrupoUsuario(" Nome = 'ADMINISTRAÇÃO'");
            // Id is now nonzero, so Salvar takes the Atualizar path.
            usuario.Salvar<Usuario>();
            usuario.Senha = "nova";
            // Only AtualizarSenha is expected to change the password; the test then expects the
            // hash of "nova" when the user is read again.
            Assert.True(dao.AtualizarSenha(usuario));
            // Selecionar returns the first row of Listar, or null when nothing matches.
            Usuario lido = dao.Selecionar<Usuario>(" Id = " + usuario.Id);
            Assert.Equal("Maria Silva", lido.Nome);
            Assert.Equal("ADMINISTRAÇÃO", lido.GrupoUsuario.Nome);
            Assert.Equal(Utilitario.Criptografar("nova"), lido.Senha);
            Assert.Equal("ADMIN", lido.UsuarioAlteracao.Login);

            List<string> logins = dao.Listar<Usuario>(string.Empty).Select(u => u.Login).ToList();
            Assert.Contains("MARIA", logins);
            // The listing is expected to leave out the SUPERVISOR login.
            Assert.DoesNotContain("SUPERVISOR", logins);

            dao.Deletar(usuario);
            // After deletion the lookup by Id has to return null.
            Assert.Null(dao.GetUsuario(" Id = " + usuario.Id));
        }

        [Fact]
        public void UsuarioComLoginRepetidoAvisaEDaNulo()
        {
            // ADMIN already exists, so this insert has to be refused.
            Usuario repetido = new Usuario { Nome = "Outro", Login = "ADMIN", Senha = "x", Observacao = string.Empty };

            // The warning is answered with OK, and Salvar is then expected to return null.
            string aviso = Ambiente.Responder(() => repetido = repetido.Salvar<Usuario>(), "OK").Single();

            Assert.Contains("Usuário já cadastrado.", aviso);
            Assert.Null(repetido);
        }

        [Fact]
        public void UsuarioReferenciadoNaoEExcluidoETornaSeInativo()
        {
            Usuario autor = new Usuario { Nome = "Autor", Login = "AUTOR", Senha = "x", Observacao = string.Empty }.Salvar<Usuario>();
            // A group created with autor as UsuarioInclusao leaves autor referenced by another
            // row.
            new GrupoUsuario { Nome = "GRUPO DO AUTOR", Observacao = string.Empty, UsuarioInclusao = autor }.Salvar<GrupoUsuario>();

            // Deleting a referenced user is expected to warn once and mark the user inactive
            // instead of removing it.
            string aviso = Ambiente.Responder(() => new UsuarioDAO().Deletar(autor), "OK").Single();

            Assert.Contains("Atenção o usuário Autor não será excluído, tornará um usuário inativo.", aviso);
            Assert.True(new UsuarioDAO().GetUsuario(" Id = " + autor.Id).Inativo);
        }

        [Fact]
        public void GrupoGravaAtualizaListaSemAplicacaoEExclui()
        {
            GrupoUsuarioDAO dao = new GrupoUsuarioDAO();
            GrupoUsuario grupo = new GrupoUsuario { Nome = "FISCAL", Observacao = "Grupo 'fiscal'" }.Salvar<GrupoUsuario>();
            Assert.Equal("Grupo 'fiscal'", grupo.Observacao);
            Assert.Equal("ADMIN", grupo.UsuarioInclusao.Login);

            grupo.Nome = "FISCAL E CONTÁBIL";
            grupo.Inativo = true;
            // Saves the rename and the Inativo flag together in one update.
            grupo.Salvar<GrupoUsuario>();
            GrupoUsuario lido = dao.GetGrupoUsuario(" Id = " + grupo.Id);
            Assert.Equal("FISCAL E CONTÁBIL", lido.Nome);
            Assert.True(lido.Inativo);
            Assert.Equal("ADMIN", lido.UsuarioAlteracao.Login);

            List<string> nomes = dao.Listar<GrupoUsuario>(string.Empty).Select(g => g.Nome).ToList();
            Assert.Contains("FISCAL E CONTÁBIL", nomes);
            // The listing is expected to leave out the APLICAÇÃO group.
            Assert.DoesNotContain("APLICAÇÃO", nomes);
            // ListarObjetos goes through Listar<object>, so its items have to be cast back to the
            // model type.
            Assert.Equal(grupo.Id, ((GrupoUsuario)dao.ListarObjetos(" Id = " + grupo.Id).Single()).Id);

            dao.Deletar(grupo);
            Assert.Null(dao.GetGrupoUsuario(" Id = " + grupo.Id));
        }

        [Fact]
        public void GrupoComNomeRepetidoAvisaEDaNulo()
        {
            GrupoUsuario repetido = new GrupoUsuario { Nome = "ADMINISTRAÇÃO", Observacao = string.Empty };

            string aviso = Ambiente.Responder(() => repetido = repetido.Salvar<GrupoUsuario>(), "OK").Single();

            Assert.Contains("Grupo já cadastrado.", aviso);
            Assert.Null(repetido);
        }

        [Fact]
        public void CidadeFazIdaEVoltaDeTodosOsCamposEConta()
        {
            CidadeDAO dao = new CidadeDAO();
            // Used as a row count: the test expects one more after the insert and the original
            // number after the delete.
            int cidades = dao.VerificarTemCidade();
            Cidade cidade = new Cidade { Nome = "São João d'Aliança", Uf = "GO", CodigoIbge = 5220009, Observacao = "Chapada" }.Salvar<Cidade>();
            Assert.Equal(cidades + 1, dao.VerificarTemCidade());
            Assert.Equal("São João d'Aliança", cidade.Nome);
            Assert.Equal("GO", cidade.Uf);
            Assert.Equal(5220009, cidade.CodigoIbge);
            Assert.Equal("Chapada", cidade.Observacao);
            Assert.False(cidade.Inativo);
            // Only the date is compared, because the time of day differs between runs.
            Assert.Equal(DateTime.Today, cidade.DataInclusao.Date);
            Assert.Equal("ADMIN", cidade.UsuarioInclusao.Login);

            cidade.Nome = "Alto Paraíso de Goiás";
            cidade.Uf = "MT";
            cidade.CodigoIbge = 5200605;
            cidade.Observacao = "Veadeiros";
            cidade.Inativo = true;
            cidade.Salvar<Cidade>();
            // Reads the row back through a fresh query, so every updated column is checked as
            // stored and not as held in memory.
            Cidade lida = (Cidade)dao.ListarObjetos(" id = " + cidade.Id).Single();
            Assert.Equal("Alto Paraíso de Goiás", lida.Nome);
            Assert.Equal("MT", lida.Uf);
            Assert.Equal(5200605, lida.CodigoIbge);
            Assert.Equal("Veadeiros", lida.Observacao);
            Assert.True(lida.Inativo);
            Assert.Equal("ADMIN", lida.UsuarioAlteracao.Login);
            Assert.Equal(DateTime.Today, lida.DataAlteracao.Date);
            // The quoted name in the filter has to match exactly one row.
            Assert.Equal(cidade.Id, dao.Listar<Cidade>(" nome = 'Alto Paraíso de Goiás'").Single().Id);

            dao.Deletar(cidade);
            Assert.Equal(cidades, dao.VerificarTemCidade());
        }

        [Fact]
        public void DFeBaixadoFazIdaEVoltaDeTodosOsCamposEListarObjetosTrazOsEventos()
        {
            DFeBaixadosDAO dao = new DFeBaixadosDAO();
            DFeBaixados dfe = new DFeBaixados
            {
                NumeroDFe = "000123", RazaoSocialEmitente = "Comércio d'Oeste Ltda", CnpjEmitente = "11222333000181", UFEmitente = "RS",
                IEEmitente = "0960001234", RazaoSocialDestinatario = "Indústria Sul S/A", CnpjDestinatario = "44555666000199", UFDestinatario = "SC",
                IEDestinatario = "255123456", DataEmissao = new DateTime(2026, 11, 30, 14, 5, 9), ChaveAcesso = "43261111222333000181550010000001231000001234",
                ModeloDFe = "55", ValorDFe = 1234.56m, DataDownlaodXml = new DateTime(2026, 12, 1, 8, 0, 0), Observacao = @"Nota 'teste' \ ok"
            };
            DFeBaixados salvo = dfe.Salvar<DFeBaixados>();
            // Compares each listed property of the original object with the one Salvar returned,
            // by reflection. DataEmissao has seconds and ValorDFe has cents, so both must survive
            // storage.
            foreach (string campo in new[] { "NumeroDFe", "RazaoSocialEmitente", "CnpjEmitente", "UFEmitente", "IEEmitente", "RazaoSocialDestinatario",
                "CnpjDestinatario", "UFDestinatario", "IEDestinatario", "DataEmissao", "ChaveAcesso", "ModeloDFe", "ValorDFe", "DataDownlaodXml", "Observacao", "Inativo" })
                Assert.Equal(typeof(DFeBaixados).GetProperty(campo).GetValue(dfe), typeof(DFeBaixados).GetProperty(campo).GetValue(salvo));
            Assert.Equal("ADMIN", salvo.UsuarioInclusao.Login);

            salvo.ValorDFe = 0.99m;
            salvo.Inativo = true;
            salvo.Salvar<DFeBaixados>();
            DFeBaixados lido = dao.SelecionarDFeBaixado(" id = " + salvo.Id);
            Assert.Equal(0.99m, lido.ValorDFe);
            Assert.True(lido.Inativo);
            Assert.Equal("ADMIN", lido.UsuarioAlteracao.Login);
            Assert.Equal(salvo.Id, dao.Listar<DFeBaixados>(" chave_acesso = '" + dfe.ChaveAcesso + "'").Single().Id);

            // Two event rows are inserted directly as root with @p0 bound twice, bypassing the
            // DAO; ListarObjetos is expected to attach both to Item.
            Ambiente.Root("INSERT INTO welletra.dfe_baixado_evento(dfe_baixado_id) VALUES (@p0), (@p0)", salvo.Id);
            DFeBaixados comEventos = (DFeBaixados)dao.ListarObjetos(" id = " + salvo.Id).Single();
            Assert.Equal(2, comEventos.Item.Count);
            Assert.All(comEventos.Item, evento => Assert.Equal(salvo.Id, evento.DFeBaixadoId));

            // Removes the event rows this test added before the DF-e itself is deleted.
            Ambiente.Root("DELETE FROM welletra.dfe_baixado_evento WHERE dfe_baixado_id = @p0", salvo.Id);
            dao.Deletar(salvo);
            Assert.Null(dao.SelecionarDFeBaixado(" id = " + salvo.Id));
        }

        [Fact]
        public void SelecaoGenericaPeloListarObjetosDoDAOEPeloDoPadrao()
        {
            Cidade cidade = new Cidade { Nome = "Pelotas", Uf = "RS", CodigoIbge = 4314407, Observacao = string.Empty }.Salvar<Cidade>();

            // Generic selection given the model type and the DAO type, narrowed by a filter.
            Assert.Equal("Pelotas", ConexaoDB.SelecionarReg<Cidade>(typeof(Cidade), typeof(CidadeDAO), " id = " + cidade.Id).Nome);
            // SelecionarRegs returns objects; ADMIN is expected to belong to ADMINISTRAÇÃO.
            Usuario admin = (Usuario)ConexaoDB.SelecionarRegs(typeof(Usuario), typeof(UsuarioDAO), " Login = 'ADMIN'").Single();
            Assert.Equal("ADMINISTRAÇÃO", admin.GrupoUsuario.Nome);

            new CidadeDAO().Deletar(cidade);

            // Sem configuração carregada (servidor em branco) a seleção falha e não há registro
            AppConfiguracao configuracao = AppInfo.Configuracao;
            AppInfo.Configuracao = null;
            Assert.Null(ConexaoDB.SelecionarReg<Cidade>(typeof(Cidade), typeof(CidadeDAO)));
            // Puts back the configuration for the rest of this test; the next test's constructor
            // reloads it anyway.
            AppInfo.Configuracao = configuracao;
        }
    }
}
