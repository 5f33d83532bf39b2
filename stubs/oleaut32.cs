// Stand-in for oleaut32: BSTR strings in the OLE layout (a 4-byte byte count before the
// characters, two zero bytes after), allocated and freed through Marshal, as Mono lays them out.
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static unsafe char* SysAllocStringByteLen(long psz, uint len)
    {
        var block = (byte*)Marshal.AllocHGlobal((IntPtr)(len + 6L));
        *(uint*)block = len;
        if (psz != 0) Buffer.MemoryCopy((void*)psz, block + 4, len, len);
        else memset(block + 4, 0, len);
        block[4 + len] = 0;
        block[5 + len] = 0;
        return (char*)(block + 4);
    }

    internal static unsafe char* SysAllocStringLen(char* psz, uint len)
    {
        return SysAllocStringByteLen((long)psz, len * 2);
    }

    internal static unsafe char* SysAllocString(char* psz)
    {
        return psz == null ? null : SysAllocStringLen(psz, (uint)wcslen(psz));
    }

    internal static unsafe void SysFreeString(long bstr)
    {
        if (bstr != 0) Marshal.FreeBSTR((IntPtr)bstr);
    }

    internal static unsafe uint SysStringByteLen(long bstr)
    {
        return bstr == 0 ? 0 : *(uint*)(bstr - 4);
    }

    internal static unsafe uint SysStringLen(long bstr)
    {
        return SysStringByteLen(bstr) / 2;
    }
}
