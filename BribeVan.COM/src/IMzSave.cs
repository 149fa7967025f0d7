/*
 * Imports an IUnknown-based COM interface by GUID; callers get one method, Invoke, which performs
 * the operation and returns an int result.
 */
using System;

namespace BribeVan.COM
{
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("355AF996-8F85-46c8-8D13-808859A3F49A")]
    [System.Runtime.InteropServices.ComImport]
    internal interface IMzSave
    {

        /// <summary>
        ///  调用“保存”功能 
        /// </summary>
        /// <returns>任何类型成功返回值只要大于等于零皆认为成功</returns>
        int Invoke();
    }
}
