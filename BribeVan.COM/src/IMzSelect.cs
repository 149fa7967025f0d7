/*
 * Declares an imported COM interface reached through IUnknown, not IDispatch, exposing only
 * Invoke, which starts the operation and reports an int status.
 */
using System;
 

namespace BribeVan.COM
{
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("B0143E61-0AC0-4a3e-883E-B687727D71FF")]
    [System.Runtime.InteropServices.ComImport]
    internal interface IMzSelect
    {
        /// <summary>
        /// 调用“选择”功能
        /// </summary>
        /// <returns>任何类型成功返回值只要大于等于零皆认为成功</returns>
        int Invoke();
    }
}
