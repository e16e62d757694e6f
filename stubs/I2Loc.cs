// Stand-in for I2 Localization: the English text of each term, read from data/I2Languages.csv
// (a line "term,English text" each). An unknown term gives an empty string.
using System.Collections.Generic;
using System.IO;

namespace I2.Loc
{
    public static class ScriptLocalization
    {
        static Dictionary<string, string> terms;

        public static string Get(string term)
        {
            if (terms == null)
            {
                terms = new Dictionary<string, string>();
                foreach (string line in File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "data", "I2Languages.csv")))
                {
                    int comma = line.IndexOf(',');
                    if (comma > 0)
                        terms[line.Substring(0, comma)] = line.Substring(comma + 1);
                }
            }
            string text;
            return terms.TryGetValue(term, out text) ? text : string.Empty;
        }
    }
}
