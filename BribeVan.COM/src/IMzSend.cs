/*
 * Imports, by GUID, a COM interface called through IUnknown; its single member Invoke triggers the
 * operation and returns an int status code.
 */
using System;

namespace BribeVan.COM
{
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("8C54A4AB-34F6-4572-85FA-0DDECF48F6FA")]
    [System.Runtime.InteropServices.ComImport]
    internal interface IMzSend
    {
        /// <summary>
        /// 调用“发送”功能 
        /// </summary>
        /// <returns>任何类型成功返回值只要大于等于零皆认为成功</returns>
        int Invoke();
    }
}
