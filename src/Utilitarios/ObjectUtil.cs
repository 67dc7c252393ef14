using System;
using System.Globalization;

namespace DalneBex.Utilitarios
{
    public static class ObjectUtil
    {
        /// <summary>
        /// Retorna o valor como texto cortado em tamanho; com completar, preenchido com espaços até o tamanho exato
        /// </summary>
        public static string StringExata(this object valor, int tamanho, bool completar)
        {
            // Data vira texto que cabe em nome de arquivo (sem '/' nem ':')
            string texto = valor is DateTime ? ((DateTime)valor).ToString("yyyyMMdd HHmmss") : Convert.ToString(valor);

            if (texto.Length > tamanho)
                texto = texto.Substring(0, tamanho);

            return completar ? texto.PadRight(tamanho) : texto;
        }

        /// <summary>
        /// Retorna o texto como literal SQL entre aspas simples
        /// </summary>
        public static string StringSQL(this string valor)
        {
            return "'" + (valor ?? string.Empty).Replace(@"\", @"\\").Replace("'", "''") + "'";
        }

        public static string DateTimeSQL(this DateTime valor, bool somenteData = false)
        {
            return "'" + valor.ToString(somenteData ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
        }

        public static DateTime GetDateTimeDB(this object valor)
        {
            return valor == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(valor);
        }

        public static string GetSafeString(this object valor)
        {
            return valor == null || valor == DBNull.Value ? string.Empty : valor.ToString();
        }

        public static decimal ToDecimal(this object valor)
        {
            return Convert.ToDecimal(valor);
        }

        public static bool ToBoolean(this object valor)
        {
            return Convert.ToBoolean(valor);
        }
    }
}
