namespace DalneBex.Modelos
{
    /// <summary>
    /// Parâmetros gravados no arquivo de configuração (AppConfiguracao.Parametro); precisa continuar serializável pelo XmlSerializer
    /// </summary>
    public class Configuracao
    {
    }
}
