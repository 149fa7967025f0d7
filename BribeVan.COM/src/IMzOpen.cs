/*
 * Declares a COM interface imported by its GUID and called through IUnknown; its single Invoke
 * method runs the operation and returns an int code.
 */
using System; 

namespace BribeVan.COM
{
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("7C4EE09C-69A9-46a3-9929-CAA5C8576B92")]
    [System.Runtime.InteropServices.ComImport]
    internal interface IMzOpen
    {
        /// <summary>
        /// 调用“打开”功能 
        /// </summary>
        /// <returns>任何类型成功返回值只要大于等于零皆认为成功.</returns>
        int Invoke();
    }
}
