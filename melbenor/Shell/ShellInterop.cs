/*
 * Declares the Shell32 SHGetFileInfo import and sequential-layout structs that mirror native shell
 * structures; SHGetFileInfo fills a ShellFileInfo passed by reference.
 */
using System;
using System.Runtime.InteropServices;

public sealed class ShellInterop
{
   /// <summary>
   /// Pass the marshaled ShellFileInfo size as cbFileInfo; flags select which fields are filled,
   /// and any returned IconHandle must later be freed through DestroyIcon.
   /// </summary>
   [DllImport("Shell32.dll", EntryPoint = "SHGetFileInfo")]
   public static extern IntPtr SHGetFileInfo(String pszPath, UInt32 dwFileAttributes, ref ShellFileInfo psfiOut, UInt32 cbFileInfo, UInt32 flags);

   [StructLayout(LayoutKind.Sequential)]
   public struct ByteArrayBlock
   {
      public UInt16 Length;

      [MarshalAs(UnmanagedType.LPArray, SizeConst = 0)]
      public Byte[] Data;
   }

   #region Nested type: ByteArrayWrapper

   [StructLayout(LayoutKind.Sequential)]
   public struct ByteArrayWrapper
   {
      public ByteArrayBlock Block;
   }

   #endregion

   #region Nested type: ShellExecuteInfo

   [StructLayout(LayoutKind.Sequential)]
   public struct ShellExecuteInfo
   {
      public IntPtr Owner;
      public IntPtr Reserved;
      public IntPtr Target;

      [MarshalAs(UnmanagedType.LPTStr)]
      public String Arguments;

      public UInt32 Options;

      public IntPtr Context;

      public Int32 Count;

      public IntPtr Extra;
   }

   #endregion

   #region Nested type: ShellFileInfo

   [StructLayout(LayoutKind.Sequential)]
   public struct ShellFileInfo
   {
      public IntPtr IconHandle;

      public Int32 IconIndex;

      public UInt32 Attributes;

      /// <summary>
      /// ByValTStr embeds fixed inline character buffers, 256 here and 80 for TypeName, so the
      /// struct layout matches the native one.
      /// </summary>
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
      public String DisplayName;

      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
      public String TypeName;
   }
   #endregion
}
