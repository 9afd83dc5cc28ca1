using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Pomocné funkce pro cesty, zdroje dat a stav sloupců mřížky.
/// </summary>
internal static class FolderScanner
{
    /// <summary>
    /// Cesta s oddělovačem na konci.
    /// </summary>
    public static string WithTrailingSeparator(string path)
    {
        // Null or empty comes back unchanged. Both separators count as trailing, so "C:\data"
        // becomes "C:\data\" while "a/b/" is kept as is.
        if (string.IsNullOrEmpty(path) || path.EndsWith(Path.DirectorySeparatorChar.ToString()) || path.EndsWith("/")) return path;
        return path + Path.DirectorySeparatorChar;
    }

    /// <summary>
    /// Nastaví aktuální řádek na první s danou hodnotou sloupce.
    /// </summary>
    /// <returns>True, pokud byl řádek nalezen.</returns>
    public static bool Locate(BindingSource source, string column, object value)
    {
        for (int i = 0; i < source.Count; i++)
        {
            // Items must be DataRowView. Equals(object, object) also needs matching runtime types,
            // so a boxed int 5 never equals a boxed long 5.
            if (Equals(((DataRowView)source[i])[column], value))
            {
                source.Position = i;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Stav sloupců mřížky: název, pořadí, šířka a viditelnost.
    /// </summary>
    public static string SaveColumns(DataGridView grid)
    {
        StringBuilder state = new StringBuilder();
        foreach (DataGridViewColumn column in grid.Columns)
        {
            // Each entry is Name:DisplayIndex:Width:Visible;, for example "Doc_num:1:300:1;".
            // RestoreColumns skips any entry that does not split into exactly four parts.
            state.AppendFormat("{0}:{1}:{2}:{3};", column.Name, column.DisplayIndex, column.Width, column.Visible ? 1 : 0);
        }
        return state.ToString();
    }

    public static void RestoreColumns(DataGridView grid, string state)
    {
        foreach (string item in state.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] parts = item.Split(':');
            int displayIndex, width;
            if (parts.Length != 4 || !grid.Columns.Contains(parts[0]) || !int.TryParse(parts[1], out displayIndex) || !int.TryParse(parts[2], out width)) continue;
            DataGridViewColumn column = grid.Columns[parts[0]];
            // A DisplayIndex past the last column throws, so a state saved while more columns
            // existed is clamped.
            column.DisplayIndex = Math.Min(displayIndex, grid.Columns.Count - 1);
            column.Width = width;
            column.Visible = parts[3] == "1";
        }
    }
}
