/*
 * Tests backup and restore on the shared "Banco" database. Every test first runs the program's
 * start through Ambiente.Entrar. The tests check the layout of the .znb archive that FazerBackup
 * writes and that RestaurarBancoDados brings the rows back.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using DalneBex.DB;
using DalneBex.Modelos;
using DalneBex.ModelosDAO;
using Xunit;

namespace DalneBex.Tests
{
    [Collection("Banco")]
    public class BackupTests
    {
        private readonly string pastaBackups = Path.Combine(Application.StartupPath, "Backups");

        public BackupTests()
        {
            // xUnit makes a new instance for each test, so every test gets its own fresh
            // configuration and login.
            Ambiente.Entrar();
        }

        [Fact]
        public void BackupGeraZnbComOSqlEOIni()
        {
            // Puts a known row in the database so the dump has data to look for.
            new Cidade { Nome = "Gramado", Uf = "RS", CodigoIbge = 4309100, Observacao = string.Empty }.Salvar<Cidade>();

            string arquivo = new ConexaoDB().FazerBackup();

            Assert.Equal(pastaBackups, Path.GetDirectoryName(arquivo));
            Assert.EndsWith(".znb", arquivo);
            using (ZipArchive zip = ZipFile.OpenRead(arquivo))
            {
                // The archive has to hold exactly two entries, the SQL dump and its INI.
                Assert.Equal(new[] { "backup", "backup.ini" }, zip.Entries.Select(e => e.FullName).OrderBy(n => n));
                string sql = new StreamReader(zip.GetEntry("backup").Open()).ReadToEnd();
                Assert.Contains("CREATE TABLE `cidade`", sql);
                Assert.Contains("'Gramado'", sql);
                string[] ini = new StreamReader(zip.GetEntry("backup.ini").Open()).ReadToEnd().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal("[info]", ini[0]);
                Assert.StartsWith("data_backup=", ini[1]);
                // The INI's tamanho must equal the uncompressed length of the backup entry.
                Assert.Equal("tamanho=" + zip.GetEntry("backup").Length, ini[2]);
                Assert.Equal(new[] { "[mysqld]", "max_allowed_packet=500M" }, ini.Skip(3));
            }
            // The working files used to build the archive must not be left in the Backups folder.
            Assert.False(File.Exists(Path.Combine(pastaBackups, "backup")));
            Assert.False(File.Exists(Path.Combine(pastaBackups, "backup.ini")));
        }

        [Fact]
        public void RestauracaoDevolveOsDadosDoBackupERecriaOBancoApagado()
        {
            // The apostrophes, backslash and newline in these values exercise the quoting done by
            // the dump and the restore.
            Cidade alterada = new Cidade { Nome = "Nova Petrópolis", Uf = "RS", CodigoIbge = 4313201, Observacao = "Serra 'gaúcha'" }.Salvar<Cidade>();
            Cidade apagada = new Cidade { Nome = "Canela", Uf = "RS", CodigoIbge = 4304408, Observacao = @"C:\canela" }.Salvar<Cidade>();
            new DFeBaixados { NumeroDFe = "9", RazaoSocialEmitente = "Emitente\nd'Ávila \\ Ltda", ValorDFe = 10.05m,
                DataEmissao = new DateTime(2026, 12, 2, 23, 59, 58), DataDownlaodXml = new DateTime(2026, 12, 3) }.Salvar<DFeBaixados>();
            // A snapshot of every row, taken before the backup, that both restores must reproduce
            // exactly.
            string dados = Ambiente.Banco();
            string arquivo = new ConexaoDB().FazerBackup();

            // These changes come after the backup, so the restore has to undo the rename and bring
            // back the deleted row.
            alterada.Nome = "Mudou";
            alterada.Salvar<Cidade>();
            new CidadeDAO().Deletar(apagada);
            Assert.True(new ConexaoDB().RestaurarBancoDados(arquivo));
            Assert.Equal(dados, Ambiente.Banco());

            Ambiente.Root("DROP DATABASE welletra");
            // With the second argument true, the restore is expected to succeed even after the
            // database was dropped.
            Assert.True(new ConexaoDB().RestaurarBancoDados(arquivo, true));
            Assert.Equal(dados, Ambiente.Banco());
            // The temporary extraction folder has to be removed after a restore.
            Assert.False(Directory.Exists(Path.Combine(pastaBackups, "tmp")));
        }

        [Fact]
        public void RestauracaoSemArquivoAbreODialogoECancelarDaFalso()
        {
            // Starts as true, so the assertion shows that the method returned false.
            bool restaurado = true;

            // A missing file is expected to open a dialog, and Responder presses its "Cancel"
            // button.
            Ambiente.Responder(() => restaurado = new ConexaoDB().RestaurarBancoDados(Path.Combine(pastaBackups, "nao_existe.znb")), "Cancel");

            Assert.False(restaurado);
        }
    }
}
