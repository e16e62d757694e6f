// Stand-in for Easy Save 2, a working replacement: keys and their values kept in one text file,
// save.txt in Application.persistentDataPath, a line "key<TAB>value" each, so a save outlives the
// program. Load of a missing key throws, as Easy Save does.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class ES2
{
    static string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, "save.txt"); }
    }

    static Dictionary<string, string> Read()
    {
        Dictionary<string, string> values = new Dictionary<string, string>();
        if (File.Exists(FilePath))
            foreach (string line in File.ReadAllLines(FilePath))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0)
                    values[line.Substring(0, tab)] = line.Substring(tab + 1);
            }
        return values;
    }

    public static bool Exists(string key)
    {
        return Read().ContainsKey(key);
    }

    public static void Save<T>(T value, string key)
    {
        Dictionary<string, string> values = Read();
        values[key] = System.Convert.ToString(value, CultureInfo.InvariantCulture);
        List<string> lines = new List<string>();
        foreach (KeyValuePair<string, string> pair in values)
            lines.Add(pair.Key + "\t" + pair.Value);
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllLines(FilePath, lines);
    }

    public static T Load<T>(string key)
    {
        string value;
        if (!Read().TryGetValue(key, out value))
            throw new KeyNotFoundException("ES2: no saved key " + key);
        return (T)System.Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
    }
}
