// Stand-in for MySqlBackup.NET's MySql.Data.MySqlClient.MySqlBackup (its MySql.Data variant is not served
// by any package registry): only the members that DalneBex calls. It works on the connection of the
// command that it is given, so the connection may already be open.
// The file holds one SQL statement a line: each table's DROP and CREATE, then one INSERT a row.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace MySql.Data.MySqlClient
{
    public class MySqlBackup : IDisposable
    {
        private readonly MySqlCommand _command;

        public MySqlBackup(MySqlCommand command)
        {
            _command = command;
        }

        /// <summary>Writes SQL that recreates every table of the connection's database with its rows.</summary>
        public void ExportToFile(string fileName)
        {
            List<string> tables = new List<string>();
            _command.CommandText = "SHOW FULL TABLES WHERE Table_type = 'BASE TABLE'";
            using (MySqlDataReader reader = _command.ExecuteReader())
            {
                while (reader.Read())
                    tables.Add("`" + reader.GetString(0).Replace("`", "``") + "`");
            }

            using (StreamWriter writer = new StreamWriter(fileName, false, new UTF8Encoding(false)))
            {
                writer.WriteLine("SET FOREIGN_KEY_CHECKS=0;");
                foreach (string table in tables)
                {
                    _command.CommandText = "SHOW CREATE TABLE " + table;
                    using (MySqlDataReader reader = _command.ExecuteReader())
                    {
                        reader.Read();
                        writer.WriteLine("DROP TABLE IF EXISTS " + table + ";");
                        writer.WriteLine(reader.GetString(1).Replace("\r", " ").Replace("\n", " ") + ";");
                    }

                    _command.CommandText = "SELECT * FROM " + table;
                    using (MySqlDataReader reader = _command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string[] values = new string[reader.FieldCount];
                            for (int i = 0; i < values.Length; i++)
                                values[i] = Literal(reader.GetValue(i));
                            writer.WriteLine("INSERT INTO " + table + " VALUES(" + string.Join(",", values) + ");");
                        }
                    }
                }
                writer.WriteLine("SET FOREIGN_KEY_CHECKS=1;");
            }
        }

        /// <summary>Runs a file written by ExportToFile on the command's connection.</summary>
        public void ImportFromFile(string fileName)
        {
            foreach (string line in File.ReadLines(fileName, Encoding.UTF8))
            {
                if (line.Trim().Length == 0)
                    continue;
                _command.CommandText = line;
                _command.ExecuteNonQuery();
            }
        }

        private static string Literal(object value)
        {
            if (value == null || value is DBNull)
                return "NULL";
            if (value is bool)
                return (bool)value ? "1" : "0";
            if (value is DateTime)
                return "'" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture) + "'";
            if (value is byte[])
                return "X'" + BitConverter.ToString((byte[])value).Replace("-", "") + "'";

            TypeCode code = Type.GetTypeCode(value.GetType());
            if (code == TypeCode.Single || code == TypeCode.Double)
                return ((IFormattable)value).ToString("R", CultureInfo.InvariantCulture);
            if (code >= TypeCode.SByte && code <= TypeCode.Decimal)
                return Convert.ToString(value, CultureInfo.InvariantCulture);

            return "'" + Convert.ToString(value, CultureInfo.InvariantCulture)
                .Replace("\\", "\\\\").Replace("'", "''").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\0", "\\0") + "'";
        }

        public void Dispose()
        {
        }
    }
}
