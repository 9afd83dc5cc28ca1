using System;
using System.Drawing;
using System.Runtime.InteropServices;

/// <summary>
/// Ikona souboru ze systému.
/// </summary>
internal static class ShellIcon
{
    /// <summary>
    /// Flag values for SHGetFileInfo; SHGFI_LARGEICON is zero, so leaving out the small flag
    /// selects the large icon.
    /// </summary>
    private const uint SHGFI_ICON = 0x100;
    private const uint SHGFI_LARGEICON = 0x0;
    private const uint SHGFI_SMALLICON = 0x1;
    private const uint SHGFI_LINKOVERLAY = 0x8000;

    /// <summary>
    /// Velikost ikony.
    /// </summary>
    public enum IconSize
    {
        Large,
        Small
    }

    /// <summary>
    /// Vrátí ikonu souboru; kde Shell32 není (Mono na Linuxu), ikonu přidruženou k souboru.
    /// </summary>
    public static Icon GetIcon(string path, IconSize size, bool linkOverlay)
    {
        try
        {
            ShellInterop.ShellFileInfo info = new ShellInterop.ShellFileInfo();
            uint flags = SHGFI_ICON | (size == IconSize.Small ? SHGFI_SMALLICON : SHGFI_LARGEICON) | (linkOverlay ? SHGFI_LINKOVERLAY : 0);
            ShellInterop.SHGetFileInfo(path, 0, ref info, (uint)Marshal.SizeOf(info), flags);
            if (info.IconHandle != IntPtr.Zero)
            {
                // The Icon from FromHandle does not own the handle. The clone owns its own copy,
                // so it stays valid after DestroyIcon frees the shell's handle.
                Icon icon = (Icon)Icon.FromHandle(info.IconHandle).Clone();
                IconInterop.DestroyIcon(info.IconHandle);
                return icon;
            }
        }
        catch (DllNotFoundException)
        {
        }
        catch (EntryPointNotFoundException)
        {
        }
        // Reached when shell32 is missing or no icon handle came back.
        return Icon.ExtractAssociatedIcon(path);
    }
}
