/*
 * Exposes the Win32 DestroyIcon call for freeing icon handles.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;

public sealed class IconInterop
{
   [DllImport("User32.dll", EntryPoint = "DestroyIcon")]
   public static  extern int DestroyIcon(IntPtr hIcon);
}
