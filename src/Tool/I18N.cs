using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Obralix.Tool
{
    /// <summary>
    /// Texts from the embedded i18n.csv: the first column is the key, then one column for each culture named in the header.
    /// </summary>
    public static class I18N
    {
        private static readonly string[] cultures;
        private static readonly Dictionary<string, string[]> rows = new Dictionary<string, string[]>();

        static I18N()
        {
            using (var reader = new StreamReader(typeof(I18N).Assembly.GetManifestResourceStream("Obralix.Tool.i18n.csv")))
            {
                cultures = reader.ReadLine().Split(',');
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var cells = line.Split(',');
                    rows[cells[0]] = cells;
                }
            }
        }

        public static string GetString(string key)
        {
            var column = Array.IndexOf(cultures, CultureInfo.CurrentUICulture.Name);
            string[] cells;
            return column > 0 && rows.TryGetValue(key, out cells) ? cells[column] : key;
        }
    }
}
