// Replacement for I2 Localization: terms from the shipped I2Languages.csv (Key, then one column per language).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        private static List<string[]> rows;

        public static string CurrentLanguage
        {
            get { return PlayerPrefs.GetString("Language", "English"); }
            set { PlayerPrefs.SetString("Language", value); }
        }

        public static bool HasLanguage(string language)
        {
            return Array.IndexOf(Rows()[0], language) > 0;
        }

        public static string GetTermTranslation(string term)
        {
            int column = Array.IndexOf(Rows()[0], CurrentLanguage);
            foreach (var row in rows)
            {
                if (row[0] == term && column > 0 && column < row.Length && row[column] != "")
                {
                    return row[column];
                }
            }
            return term;
        }

        private static List<string[]> Rows()
        {
            if (rows == null)
            {
                string path = Path.Combine(AppContext.BaseDirectory, "I2Languages.csv");
                rows = Parse(File.Exists(path) ? File.ReadAllText(path) : "Key,English");
            }
            return rows;
        }

        private static List<string[]> Parse(string text)
        {
            var result = new List<string[]>();
            var row = new List<string>();
            var cell = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c != '"')
                    {
                        cell.Append(c);
                    }
                    else if (i + 1 < text.Length && text[i + 1] == '"')
                    {
                        cell.Append(c);
                        i++;
                    }
                    else
                    {
                        quoted = false;
                    }
                }
                else if (c == '"')
                {
                    quoted = true;
                }
                else if (c == ',' || c == '\n')
                {
                    row.Add(cell.ToString());
                    cell.Clear();
                    if (c == '\n')
                    {
                        result.Add(row.ToArray());
                        row.Clear();
                    }
                }
                else if (c != '\r')
                {
                    cell.Append(c);
                }
            }
            if (cell.Length > 0 || row.Count > 0)
            {
                row.Add(cell.ToString());
                result.Add(row.ToArray());
            }
            return result;
        }
    }

    public static class ScriptLocalization
    {
        public static string Get(string term)
        {
            return LocalizationManager.GetTermTranslation(term);
        }
    }
}
