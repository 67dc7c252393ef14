using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace DalneBex.Utilitarios
{
    public static class Utilitario
    {
        /// <summary>
        /// Grava uma linha datada no arquivo de log do dia; nunca lança exceção
        /// </summary>
        /// <param name="mensagem">Texto a gravar</param>
        /// <param name="erro">Marca a linha como erro</param>
        public static void Log(string mensagem, bool erro)
        {
            try
            {
                // Antes de a configuração ser carregada vale a pasta padrão de CarregarConfiguracao
                string diretorio = AppInfo.Configuracao == null ? Path.Combine(Application.StartupPath, "Logs") : AppInfo.Configuracao.DiretorioLog;

                Directory.CreateDirectory(diretorio);
                File.AppendAllText(Path.Combine(diretorio, string.Format("log_{0:yyyyMMdd}.txt", DateTime.Now)),
                    string.Format("{0:dd/MM/yyyy HH:mm:ss} [{1}] {2}{3}", DateTime.Now, erro ? "ERRO" : "INFO", mensagem, Environment.NewLine));
            }
            catch
            {
            }
        }

        public static bool StringIsNullOrEmptyOrWhiteSpace(string texto)
        {
            return string.IsNullOrWhiteSpace(texto);
        }

        /// <summary>
        /// Retorna o hash MD5 do texto em 32 caracteres hexadecimais
        /// </summary>
        public static string Criptografar(string texto)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(texto))).Replace("-", "").ToLower();
            }
        }

        /// <summary>
        /// Mostra uma mensagem modal com a imagem e um botão para cada resultado informado
        /// </summary>
        /// <returns>O resultado do botão pressionado</returns>
        public static DialogResult Mensagem(string titulo, string mensagem, Bitmap imagem, DialogResult[] botoes)
        {
            using (Form formulario = new Form())
            {
                formulario.Text = titulo;
                formulario.FormBorderStyle = FormBorderStyle.FixedDialog;
                formulario.StartPosition = FormStartPosition.CenterScreen;
                formulario.MinimizeBox = false;
                formulario.MaximizeBox = false;
                formulario.ClientSize = new Size(420, 150);

                formulario.Controls.Add(new PictureBox { Image = imagem, Location = new Point(12, 12), Size = new Size(48, 48), SizeMode = PictureBoxSizeMode.Zoom });
                formulario.Controls.Add(new Label { Text = mensagem, Location = new Point(72, 12), Size = new Size(336, 90) });

                int esquerda = formulario.ClientSize.Width - 6 - (botoes.Length * 87);
                foreach (DialogResult botao in botoes)
                {
                    formulario.Controls.Add(new Button { Text = TextoBotao(botao), DialogResult = botao, Location = new Point(esquerda, 112), Size = new Size(81, 26) });
                    esquerda += 87;
                }

                return formulario.ShowDialog();
            }
        }

        private static string TextoBotao(DialogResult botao)
        {
            switch (botao)
            {
                case DialogResult.Yes: return "Sim";
                case DialogResult.No: return "Não";
                case DialogResult.Cancel: return "Cancelar";
                default: return botao.ToString();
            }
        }

        /// <summary>
        /// Fecha a janela de processamento do programa; a janela não faz parte desta biblioteca, então não há nada aberto a fechar
        /// </summary>
        public static void CloseProcesso()
        {
        }
    }
}
