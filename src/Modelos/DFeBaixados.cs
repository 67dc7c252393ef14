/*
 * A downloaded fiscal document: issuer and recipient data, access key, model, value, emission and
 * download times, plus ModeloPadrao's audit fields.
 */
using System;
using System.Collections.Generic;
using DalneBex.Padrao;

namespace DalneBex.Modelos
{
    public class DFeBaixados : ModeloPadrao
    {
        public string NumeroDFe { get; set; }
        public string RazaoSocialEmitente { get; set; }
        public string CnpjEmitente { get; set; }
        public string UFEmitente { get; set; }
        public string IEEmitente { get; set; }
        public string RazaoSocialDestinatario { get; set; }
        public string CnpjDestinatario { get; set; }
        public string UFDestinatario { get; set; }
        public string IEDestinatario { get; set; }
        public DateTime DataEmissao { get; set; }
        public string ChaveAcesso { get; set; }
        public string ModeloDFe { get; set; }
        public decimal ValorDFe { get; set; }
        public DateTime DataDownlaodXml { get; set; }
        /// <summary>
        /// Events linked back through DFeBaixadoId; the DAO test expects ListarObjetos to fill this
        /// with two rows.
        /// </summary>
        public List<DFeBaixadosEvento> Item { get; set; }
    }
}
