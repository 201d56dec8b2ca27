using System.Collections.Generic;

public static class TableGenerator
{
    /// <summary>
    /// One "key,value" line to an entry; the value is the rest of the line after the first comma.
    /// </summary>
    public static Dictionary<string, string> GetStringStringKey(string text)
    {
        var table = new Dictionary<string, string>();
        foreach (string line in text.Split('\n'))
        {
            int comma = line.IndexOf(',');
            if (comma >= 0)
                table[line.Substring(0, comma)] = line.Substring(comma + 1).TrimEnd('\r');
        }
        return table;
    }
}
