/*
 * Holds a SQL script's text with Autor, Motivo and DataCriacao, plus ModeloPadrao's audit fields.
 */
using System;
using DalneBex.Padrao;

namespace DalneBex.Modelos
{
    public class ScriptAdaptaBanco : ModeloPadrao
    {
        public string Autor { get; set; }
        public string Motivo { get; set; }
        public string Script { get; set; }
        public DateTime DataCriacao { get; set; }
    }
}
