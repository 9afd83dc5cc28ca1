// Stand-in for the outside dBase table engine mon2kdbe (a COM engine that cannot be had here).
// It really reads dBase III tables (.dbf, memo fields from the matching .dbt) into memory;
// indexes are built in memory from the field list in the index name ("MODUL+SLOZKA+KLIC").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace mon2kdbe
{
    public class BFTableClass
    {
        private const int Found = 7;
        private static readonly Encoding Text1250 = Encoding.GetEncoding(1250);

        private readonly Dictionary<string, int> fieldIndex = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        private char[] fieldTypes = new char[0];
        private List<object[]> records = new List<object[]>();
        private int[] order = new int[0];
        private int[] keyFields = new int[0];
        private int position;   // index into order; == order.Length means end of table

        public int RecCount { get { return records.Count; } }

        public int Open(string path)
        {
            Close();
            if (string.IsNullOrEmpty(path)) return 2;
            if (!File.Exists(path) && File.Exists(path + ".dbf")) path += ".dbf";
            if (!File.Exists(path)) return 2;
            try
            {
                byte[] data = File.ReadAllBytes(path);
                if (data.Length < 33 || (data[0] & 0x07) != 3) return 1;
                int count = BitConverter.ToInt32(data, 4), headerLength = BitConverter.ToUInt16(data, 8), recordLength = BitConverter.ToUInt16(data, 10);
                if (count < 0 || headerLength < 33 || recordLength < 1 || headerLength > data.Length) return 1;

                var names = new List<string>(); var types = new List<char>(); var lengths = new List<int>();
                int width = 1;
                for (int p = 32; p + 32 <= headerLength && data[p] != 0x0D; p += 32)
                {
                    string name = Encoding.ASCII.GetString(data, p, 11);
                    int zero = name.IndexOf('\0');
                    names.Add((zero >= 0 ? name.Substring(0, zero) : name).Trim());
                    types.Add(char.ToUpperInvariant((char)data[p + 11]));
                    lengths.Add(data[p + 16]);
                    width += data[p + 16];
                }
                if (names.Count == 0 || width != recordLength) return 1;

                byte[] memo = null;
                if (types.Contains('M'))
                    foreach (string ext in new[] { ".dbt", ".DBT", ".Dbt" })
                        if (File.Exists(Path.ChangeExtension(path, ext))) { memo = File.ReadAllBytes(Path.ChangeExtension(path, ext)); break; }

                for (int r = 0; r < count; r++)
                {
                    int start = headerLength + r * recordLength;
                    if (start + recordLength > data.Length || data[start] == 0x1A) break;
                    if (data[start] == (byte)'*') continue;
                    var values = new object[names.Count];
                    for (int f = 0, p = start + 1; f < names.Count; p += lengths[f], f++)
                        values[f] = Parse(types[f], Text1250.GetString(data, p, lengths[f]), memo);
                    records.Add(values);
                }
                for (int f = 0; f < names.Count; f++)
                    if (!fieldIndex.ContainsKey(names[f])) fieldIndex.Add(names[f], f);
                fieldTypes = types.ToArray();
                SetOrder(null);
                return 0;
            }
            catch (Exception)
            {
                Close();
                return 1;
            }
        }

        public int SetIndex(string name)
        {
            var fields = new List<int>();
            foreach (string part in (name ?? string.Empty).Split('+'))
            {
                int f = FieldNumber(part.Trim());
                if (f < 0) return 1;
                fields.Add(f);
            }
            keyFields = fields.ToArray();
            SetOrder(keyFields);
            return 0;
        }

        public int Seek(object key)
        {
            return Find(new[] { key });
        }

        public int MultiSeek(ref Array keys)
        {
            if (keys == null || keys.Length < 2) return Find(new object[0]);
            var values = new object[keys.Length - 1];
            for (int i = 0; i < values.Length; i++) values[i] = keys.GetValue(keys.GetLowerBound(0) + i + 1);
            return Find(values);   // keys[0] is the seek mode; every mode is treated as exact
        }

        public int MultiSeek3(int key1, int key2, string key3)
        {
            return Find(new object[] { key1, key2, key3 });
        }

        public void Top()
        {
            position = 0;
        }

        public int Next()
        {
            if (position < order.Length) position++;
            return position >= order.Length ? 1 : 0;
        }

        public void Close()
        {
            records = new List<object[]>();
            fieldIndex.Clear();
            fieldTypes = new char[0];
            keyFields = new int[0];
            order = new int[0];
            position = 0;
        }

        public string get_LinksValue(string field)
        {
            object v = get_FieldValue(field);
            if (v == null) return string.Empty;
            if (v is DateTime) return (DateTime)v == DateTime.MinValue ? string.Empty : ((DateTime)v).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
            if (v is bool) return (bool)v ? "T" : "F";
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        public object get_FieldValue(string field)
        {
            int f = FieldNumber(field);
            if (f < 0 || position >= order.Length) return null;
            return records[order[position]][f];
        }

        private int FieldNumber(string name)
        {
            int f;
            if (string.IsNullOrEmpty(name)) return -1;
            if (name.Length > 10) name = name.Substring(0, 10);
            return fieldIndex.TryGetValue(name, out f) ? f : -1;
        }

        private void SetOrder(int[] fields)
        {
            order = new int[records.Count];
            for (int i = 0; i < order.Length; i++) order[i] = i;
            if (fields != null)
                Array.Sort(order, (a, b) =>
                {
                    foreach (int f in fields)
                    {
                        int c = Compare(records[a][f], records[b][f]);
                        if (c != 0) return c;
                    }
                    return a.CompareTo(b);   // keeps the sort stable
                });
            position = 0;
        }

        // Binary search for the first record (in index order) whose leading index fields equal the keys.
        private int Find(object[] keys)
        {
            position = order.Length;
            if (keys.Length == 0 || keys.Length > keyFields.Length) return 0;
            var wanted = new object[keys.Length];
            for (int i = 0; i < keys.Length; i++)
                if ((wanted[i] = ConvertKey(fieldTypes[keyFields[i]], keys[i])) == null) return 0;

            int low = 0, high = order.Length;
            while (low < high)
            {
                int mid = (low + high) / 2;
                if (CompareKeys(records[order[mid]], wanted) < 0) low = mid + 1; else high = mid;
            }
            if (low < order.Length && CompareKeys(records[order[low]], wanted) == 0)
            {
                position = low;
                return Found;
            }
            return 0;
        }

        private int CompareKeys(object[] record, object[] wanted)
        {
            for (int i = 0; i < wanted.Length; i++)
            {
                int c = Compare(record[keyFields[i]], wanted[i]);
                if (c != 0) return c;
            }
            return 0;
        }

        private static int Compare(object a, object b)
        {
            if (a is string) return string.CompareOrdinal((string)a, (string)b);
            return ((IComparable)a).CompareTo(b);
        }

        private static object Parse(char type, string raw, byte[] memo)
        {
            string text = raw.Trim();
            switch (type)
            {
                case 'N': case 'F':
                    decimal d;
                    return decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0m;
                case 'D':
                    DateTime date;
                    return DateTime.TryParseExact(text, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : DateTime.MinValue;
                case 'L':
                    return text.Length > 0 && "TtYy".IndexOf(text[0]) >= 0;
                case 'M':
                    long block;
                    if (memo == null || !long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out block) || block <= 0 || block * 512 >= memo.Length) return string.Empty;
                    int start = (int)(block * 512), end = Array.IndexOf(memo, (byte)0x1A, start);
                    return Text1250.GetString(memo, start, (end < 0 ? memo.Length : end) - start).TrimEnd();
                default:
                    return raw.TrimEnd();
            }
        }

        // Turns a seek key into the stored value type of the field; null when it cannot match.
        private static object ConvertKey(char type, object key)
        {
            string text = key == null ? string.Empty : Convert.ToString(key, CultureInfo.InvariantCulture);
            switch (type)
            {
                case 'N': case 'F':
                    if (key is string || key == null)
                    {
                        decimal d;
                        if (text.Trim().Length == 0) return 0m;
                        return decimal.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (object)d : null;
                    }
                    try { return Convert.ToDecimal(key, CultureInfo.InvariantCulture); } catch (Exception) { return null; }
                case 'D':
                    if (key is DateTime) return key;
                    return Parse('D', text, null);
                case 'L':
                    if (key is bool) return key;
                    return Parse('L', text, null);
                default:
                    return text.TrimEnd();
            }
        }
    }
}
