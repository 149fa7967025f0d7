/*
 * Exposes native INI-file routines as public extern methods, with no managed wrapper or exception
 * handling. Each managed name differs from its native entry point, which carries an Ex suffix.
 * SetLastError keeps the native error code readable through Marshal.GetLastWin32Error after a
 * failed call.
 */
using System;
using System.Runtime.InteropServices;

namespace BribeVan.Core
{
    /// <summary>
    /// Ini文件读写
    /// </summary>
    public sealed class ReadWriteIniAPI
    {
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "IniCreateFileEx", SetLastError = true)]
        public static extern Boolean IniCreateFile(string iniFileName);

        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "IsExistAppEx", SetLastError = true)]
        public static extern Boolean IsExistApp(string pAppName, string pFileName);

        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "IniWriteStringEx", SetLastError = true)]
        public static extern Boolean IniWriteString(string pAppName, string pKeyName, string pString, string pFileName);

        /// <summary>
        /// On IniReadString and IniReadInt, pString and dwValue are passed by reference, so the
        /// read value comes back through the caller's variable. The Boolean result reports whether
        /// the call succeeded.
        /// </summary>
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "IniReadStringEx", SetLastError = true)]
        public static extern Boolean IniReadString(string pAppName, string pKeyName, ref string pString, string pFileName);

        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "IniWriteIntEx", SetLastError = true)]
        public static extern Boolean IniWriteInt(string pAppName, string pKeyName, Int32 dwValue, string pFileName);

        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "IniReadIntEx", SetLastError = true)]
        public static extern Boolean IniReadInt(string pAppName, string pKeyName, ref Int32 dwValue, string pFileName);
    }
}
