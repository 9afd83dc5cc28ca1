using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

/// <summary>
/// Čtení a zápis ini souboru.
/// </summary>
internal sealed class DataStore : IDisposable
{
    private readonly string _path;
    private readonly List<string> _lines = new List<string>();
    private bool _changed;

    /// <summary>
    /// Otevře ini soubor; neexistující soubor se vytvoří při prvním zápisu.
    /// </summary>
    public DataStore(string path, bool load)
    {
        _path = path;
        // With load false the list starts empty. Any later Flush after a write then replaces the
        // whole file with only the lines written since.
        if (load && File.Exists(path)) _lines.AddRange(File.ReadAllLines(path, Encoding.UTF8));
    }

    public string ReadString(string section, string key, string defaultValue)
    {
        int index = FindKey(section, key);
        if (index < 0) return defaultValue;
        string line = _lines[index];
        // Everything after the first '=' is the value, trimmed, so a value may itself contain '='.
        return line.Substring(line.IndexOf('=') + 1).Trim();
    }

    public int ReadString(string section, string key, int defaultValue)
    {
        int value;
        // NumberStyles.Integer allows surrounding spaces and a leading sign. Anything else, or a
        // missing key, gives the default.
        return int.TryParse(ReadString(section, key, string.Empty), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
    }

    // Dates are stored culture-invariant; a date stored in the local format before is still read.
    public DateTime ReadString(string section, string key, DateTime defaultValue)
    {
        string text = ReadString(section, key, string.Empty);
        DateTime value;
        return DateTime.TryParseExact(text, "G", CultureInfo.InvariantCulture, DateTimeStyles.None, out value) || DateTime.TryParse(text, out value) ? value : defaultValue;
    }

    public bool ReadString(string section, string key, bool defaultValue)
    {
        string value = ReadString(section, key, string.Empty);
        if (value == "1" || value.Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase)) return true;
        if (value == "0" || value.Equals(bool.FalseString, StringComparison.OrdinalIgnoreCase)) return false;
        return defaultValue;
    }

    public void WriteString(string section, string key, string value, bool flush)
    {
        string line = key + "=" + value;
        int index = FindKey(section, key);
        if (index >= 0)
        {
            _lines[index] = line;
        }
        else
        {
            int start = FindSection(section);
            if (start < 0)
            {
                _lines.Add("[" + section + "]");
                _lines.Add(line);
            }
            else
            {
                // The section ends at the next line starting with '['. Trailing blank lines are
                // stepped back over, so the key lands after the last entry and the blank separator
                // stays. Example: keys at 1 and 2, a blank at 3 and the next section at 4 give
                // insert index 3.
                int end = start + 1;
                while (end < _lines.Count && !_lines[end].TrimStart().StartsWith("[")) end++;
                while (end > start + 1 && _lines[end - 1].Trim().Length == 0) end--;
                _lines.Insert(end, line);
            }
        }
        _changed = true;
        if (flush) Flush();
    }

    public void WriteString(string section, string key, int value, bool flush)
    {
        WriteString(section, key, value.ToString(CultureInfo.InvariantCulture), flush);
    }

    public void WriteString(string section, string key, DateTime value, bool flush)
    {
        WriteString(section, key, value.ToString(CultureInfo.InvariantCulture), flush);
    }

    public void WriteString(string section, string key, bool value, bool flush)
    {
        WriteString(section, key, value ? "1" : "0", flush);
    }

    /// <summary>
    /// Zapíše změny do souboru.
    /// </summary>
    public void Flush()
    {
        if (!_changed) return;
        // Written as UTF-8 without a byte order mark.
        File.WriteAllLines(_path, _lines.ToArray(), new UTF8Encoding(false));
        _changed = false;
    }

    public void Dispose()
    {
        Flush();
    }

    private int FindSection(string section)
    {
        for (int i = 0; i < _lines.Count; i++)
        {
            if (_lines[i].Trim().Equals("[" + section + "]", StringComparison.OrdinalIgnoreCase)) return i;
        }
        return -1;
    }

    private int FindKey(string section, string key)
    {
        int start = FindSection(section);
        if (start < 0) return -1;
        for (int i = start + 1; i < _lines.Count && !_lines[i].TrimStart().StartsWith("["); i++)
        {
            int eq = _lines[i].IndexOf('=');
            // eq > 0 skips lines that start with '='. The first matching key in the first matching
            // section wins. Section and key names compare case-insensitively.
            if (eq > 0 && _lines[i].Substring(0, eq).Trim().Equals(key, StringComparison.OrdinalIgnoreCase)) return i;
        }
        return -1;
    }
}
