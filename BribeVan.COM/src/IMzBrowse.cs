/*
 * Declares an IUnknown-based COM interface whose only member, Invoke, starts an operation and
 * returns an int status.
 */
using System;
 
namespace BribeVan.COM
{
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("007BA8D8-5173-4afd-94BA-8774B2DBCD19")]
    [System.Runtime.InteropServices.ComImport]
    internal interface IMzBrowse
    {
        /// <summary>
        /// 调用“浏览\预览”功能 
        /// </summary>
        int Invoke();
    }
}
