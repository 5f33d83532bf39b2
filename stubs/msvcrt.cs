// Stand-in for the C runtime (msvcrt) and the C++ operators new/delete that the native module
// imported: memory, memory and string routines, on the process heap that Marshal hands out.
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static unsafe void* malloc(ulong size)
    {
        return (void*)Marshal.AllocHGlobal((IntPtr)(long)size);
    }

    internal static unsafe void free(void* p)
    {
        if (p != null) Marshal.FreeHGlobal((IntPtr)p);
    }

    internal static unsafe void* @new(ulong size)
    {
        return malloc(size == 0 ? 1 : size);
    }

    internal static unsafe void delete(void* p)
    {
        free(p);
    }

    internal static unsafe void delete(nint p)
    {
        free((void*)p);
    }

    internal static unsafe void* memset(void* dest, int value, ulong count)
    {
        for (ulong i = 0; i < count; i++) ((byte*)dest)[i] = (byte)value;
        return dest;
    }

    /// <summary>
    /// Copies count bytes; EINVAL (22) for a null pointer, ERANGE (34) when the destination is too
    /// small, in which case the destination is zeroed as the CRT does.
    /// </summary>
    internal static unsafe int memcpy_s(void* dest, ulong destSize, void* src, ulong count)
    {
        if (count == 0) return 0;
        if (dest == null) return 22;
        if (src == null || destSize < count)
        {
            memset(dest, 0, destSize);
            return src == null ? 22 : 34;
        }
        Buffer.MemoryCopy(src, dest, destSize, count);
        return 0;
    }

    internal static unsafe ulong wcslen(char* s)
    {
        ulong n = 0;
        while (s[n] != '\0') n++;
        return n;
    }

    /// <summary>
    /// Compares at most count characters, ignoring the case of ASCII letters as the CRT's C locale
    /// does; a null string gives the CRT's error value INT_MAX.
    /// </summary>
    internal static unsafe int strnicmp(char* left, char* right, ulong count)
    {
        if (left == null || right == null) return int.MaxValue;
        for (ulong i = 0; i < count; i++)
        {
            int l = left[i] >= 'A' && left[i] <= 'Z' ? left[i] + 32 : left[i];
            int r = right[i] >= 'A' && right[i] <= 'Z' ? right[i] + 32 : right[i];
            if (l != r) return l - r;
            if (l == 0) break;
        }
        return 0;
    }

    internal static double fabs(double x)
    {
        return Math.Abs(x);
    }
}
