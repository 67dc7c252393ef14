namespace DalneBex.Modelos
{
    /// <summary>
    /// Linha da tabela dfe_baixado_evento, ligada a um DF-e baixado
    /// </summary>
    public class DFeBaixadosEvento
    {
        public int Id { get; set; }
        public int DFeBaixadoId { get; set; }
    }
}
