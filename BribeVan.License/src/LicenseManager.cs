using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace BribeVan.License
{
    /// <summary>
    /// License P/Invoke Manager
    /// Alvalor Game License Verify P/Invoke Library Management.
    /// Check License by DllImport method call.
    /// </summary>
	public class LicenseManager
	{
        /// <summary>
        /// Alvalor Game License Verify P/Invoke of C++ Code
        /// </summary>
        /// <param name="fileName">App File Path</param>
        /// <param name="context">Local VerifyContext</param>
        /// <returns>VerifyResult</returns>
        [DllImport("LicenseWrapper.dll", EntryPoint = "MyStoreVerifyWrapper", SetLastError = true)]
        private static extern uint MyStoreVerifyWrapper([In, MarshalAs(UnmanagedType.LPWStr)] string fileName, ref VerifyContext context);

        /// <summary>
        /// Alvalor Game License Verify Entry, the callers should validate wheter the apps is pirated.
        /// If the method return false, the app can't be run for fun. (e.g. Quit the app and exit)
        /// </summary>
        /// <param name="appFileName">应用程序APK文件物理路径</param>
        /// <param name="context">返回结果状态</param>
        /// <returns>验证结果</returns>
        public static VerifyResult VerifyLicense(string appFileName, ref VerifyContext context)
        {
            // Starts at the value of Unkown, so if the native call throws (for example the DLL or
            // entry point cannot be found), the result is Unkown.
            uint result = 0x63;
            try
            {
                // The context is passed by ref, so the native side fills its fields in place. They
                // keep whatever the caller set if the call throws.
                result = MyStoreVerifyWrapper(appFileName, ref context);
            }
            catch (Exception) { }
            // Any code other than 0 to 4 or 0x63 also maps to Unkown, never to an undefined enum
            // value.
            return Enum.IsDefined(typeof(VerifyResult), result) ? (VerifyResult)result : VerifyResult.Unkown;
        }

        /// <summary>
        /// 验证自身调用的程序/Mono（Check Myself）
        /// </summary>
        /// <param name="context">返回结果状态</param>
        /// <returns>验证结果</returns>
        public static VerifyResult VerifySelf(ref VerifyContext context)
        {
            // The caller's context object receives the licence details.
            return VerifyLicense(GetCallingAppFilePath(), ref context);
        }

        /// <summary>
        /// 获取调用程序的文件路径
        /// </summary>
        private static String GetCallingAppFilePath()
        {
            // Called only from VerifySelf, so this resolves to the assembly that holds
            // LicenseManager, not the one calling VerifySelf.
            Assembly callingAssembly = Assembly.GetCallingAssembly();
            if (callingAssembly == null)
            {
                // An empty path still goes to the native check.
                return string.Empty;
            }
            String assemblyCodeBase = callingAssembly.GetName().CodeBase;
            if (assemblyCodeBase.StartsWith("file://", StringComparison.InvariantCultureIgnoreCase))
            {
                assemblyCodeBase = assemblyCodeBase.Substring(7, assemblyCodeBase.Length - 7);
            }
            return assemblyCodeBase;
        }
	}

    /// <summary>
    /// License数据上下文
    /// </summary>
    public struct VerifyContext
    {
        /// <summary>
        /// Field order and types must match the native struct, because it is marshalled by
        /// position. The bool fields are marshalled as 4-byte values by default.
        /// </summary>
        public uint Ver;            // 版本 (内部自用)
        public uint LicenseValid;   // 验证结果(exe,1为合法,0为非法)
        public uint Expired;        // 过期信息（1为过期，0为非过期）(只对限速许可证有效)
        public uint ExpireDate;     // 过期时间(只对限速许可证有效)
        public bool IsTolling;      // 是否是限速许可证
        public bool IsOffical;      // 是否是正版许可证
    };

    /// <summary>
    /// 授权状态枚举
    /// </summary>
    public enum VerifyResult : uint
    {
        IsValid = 0x00,
        AppFileOpenFailed = 0x01,
        LicenseFileOpenFailed = 0x02,
        Illegal = 0x03,
        WrongSerialNumber = 0x04,
        Unkown = 0x63
    }
}
