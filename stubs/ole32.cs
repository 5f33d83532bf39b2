// Stand-in for ole32's CoCreateInstance and OleRun: there is no COM class registry here, so every
// class lookup finds nothing registered and gives the HRESULT Windows gives for that.
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// REGDB_E_CLASSNOTREG (0x80040154) with a null *ppv.
    /// </summary>
    internal static unsafe int CoCreateInstance(_GUID* rclsid, IUnknown* pUnkOuter, uint dwClsContext, _GUID* riid, void** ppv)
    {
        *ppv = null;
        return -2147221164;
    }

    /// <summary>
    /// Runs an object through its IRunnableObject (Run, slot 4, with no bind context); an object
    /// without one is already running and gives S_OK.
    /// </summary>
    internal static unsafe int OleRun(IUnknown* pUnknown)
    {
        Guid iid = new Guid("00000126-0000-0000-C000-000000000046");
        if (Marshal.QueryInterface((IntPtr)pUnknown, ref iid, out IntPtr runnable) < 0) return 0;
        int hr = ((delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>)(*(IntPtr**)runnable)[4])(runnable, IntPtr.Zero);
        Marshal.Release(runnable);
        return hr;
    }
}
