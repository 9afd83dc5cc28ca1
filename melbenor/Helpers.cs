using System;
using System.Globalization;
using System.IO;
using mon2kdbe;
using melbenor;

/// <summary>
/// Názvy a kódy modulů a typů součtů.
/// </summary>
internal static class CriteriaFormatter
{
    /// <summary>
    /// Both arrays are indexed by the SearchCriteria value and must keep the same order with 20
    /// entries each. A value outside 0..19 throws IndexOutOfRangeException.
    /// </summary>
    private static readonly string[] ModuleNames =
    {
        "Issued invoices", "Received invoices", "Companies", "Jobs", "AutoCAD drawings", "ArchiPhone",
        "ConstrucAd", "BFW", "MEP", "MegaStroj", "PowerStroj", "MegaElektro", "PowerElektro", "DVK",
        "MicroStavba", "Minutes", "Auxiliary norms", "Inquiries", "Text editor", "Work plan"
    };

    private static readonly string[] ModuleCodes =
    {
        "FV", "FP", "FI", "ZA", "AC", "AP", "CA", "BF", "ME", "MS",
        "PS", "MEL", "PEL", "DVK", "MIS", "ZP", "NO", "PO", "TE", "PL"
    };

    /// <summary>
    /// This array is indexed by the SummationType value, so its order must match that enum.
    /// </summary>
    private static readonly string[] SummationNames =
    {
        "Company ID", "Company", "Job", "Centre", "Activity", "Document", "Module", "Date"
    };

    public static string GetSummationType(SummationType type) { return SummationNames[(int)type]; }

    public static string GetModuleName(SearchCriteria module) { return ModuleNames[(int)module]; }

    public static string GetModuleCode(SearchCriteria module) { return ModuleCodes[(int)module]; }
}

/// <summary>
/// Čtení hodnot polí aktuálního záznamu tabulky.
/// </summary>
internal static class TableHelper
{
    public static string GetString(BFTableClass table, string field)
    {
        object value = table.get_FieldValue(field);
        if (value is DateTime) return ((DateTime)value).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        return Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
    }

    public static int GetInt(BFTableClass table, string field)
    {
        object value = table.get_FieldValue(field);
        // The cast truncates toward zero (12.9 gives 12, -12.9 gives -12) and throws
        // OverflowException outside the int range.
        if (value is decimal) return (int)(decimal)value;
        int result;
        // Any other value is parsed from its invariant text, so null, DBNull or "12.5" give 0.
        return int.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), out result) ? result : 0;
    }

    public static DateTime GetDate(BFTableClass table, string field)
    {
        object value = table.get_FieldValue(field);
        return value is DateTime ? (DateTime)value : DateTime.MinValue;
    }
}

/// <summary>
/// Kontroly složek a souborů.
/// </summary>
internal static class PathValidator
{
    /// <summary>
    /// Ověří, že složku lze vytvořit a zapisovat do ní; relativní cesta se bere vůči první.
    /// </summary>
    public static bool EnsureDirectoryAccess(string owner, string path, out string message)
    {
        message = string.Empty;
        // If path is rooted, Path.Combine ignores owner. A null owner makes a relative path
        // resolve against the current directory.
        string folder = Path.Combine(owner ?? string.Empty, path ?? string.Empty);
        try
        {
            Directory.CreateDirectory(folder);
            // A unique probe name avoids touching an existing file. Writing and then deleting it
            // checks both rights.
            string probe = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".tmp");
            File.WriteAllText(probe, owner ?? string.Empty);
            File.Delete(probe);
            return true;
        }
        catch (Exception ex)
        {
            message = string.Format("The folder \"{0}\" cannot be used by {1}: {2}", folder, owner, ex.Message);
            return false;
        }
    }

    /// <summary>
    /// Ověří zkušební licenci: soubor existuje, jeho první řádek je držitel a není starší než zadaný počet dní.
    /// </summary>
    public static bool rr(string holder, string file, int days)
    {
        // Age comes from the file's last write time. With days 30, a file written 30.5 days ago
        // fails.
        if (string.IsNullOrEmpty(holder) || !File.Exists(file)) return false;
        string[] lines = File.ReadAllLines(file);
        if (lines.Length == 0 || lines[0].Trim() != holder) return false;
        return (DateTime.Now - File.GetLastWriteTime(file)).TotalDays <= days;
    }
}
