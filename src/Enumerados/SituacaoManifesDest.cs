namespace DalneBex.Enumerados
{
    /// <summary>
    ///Marcar o evento manifestação do destinatário cujo manifesto sua empresa ter vínculo 
    /// 210210 - Ciência da operação 
    /// 210200 - Confirmação da Operação
    /// 210220 - Desconhecimento da operação
    /// 210240 - Operação não Realizada
    /// 
    /// Campo interno do sistema
    ///  S - Sem Manifestacao do Destinatario
    ///  C - Confirmada a Operação
    ///  D - Desconhecida
    ///  N- Operação não Realizada
    ///  Q - Ciência
    /// </summary>
    public enum SituacaoManifesDest
    {
        /// <summary>
        /// Values match neither the event codes nor the letters above, e.g. Ciencia is 4, event
        /// 210210 and letter Q.
        /// </summary>
        Sem_Manifestacao_do_Destinatario = 0,
        Confirmada_Operacao = 1,
        Desconhecida = 2,
        Operacao_nao_Realizada = 3,
        Ciencia = 4
    }
}
