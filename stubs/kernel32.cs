// Stand-in for kernel32: string length, page allocation (VirtualAlloc hands out zero-filled,
// page-aligned blocks from Marshal.AllocHGlobal, released whole), the per-thread last error,
// process calls for the current-process pseudo-handle, critical sections (a re-entrant Monitor
// lock per section address), and libraries: LoadLibraryW reads a PE file found as named or beside
// the program into unmanaged memory (its address is the handle, counted per load) and the
// resource calls walk that copy's PE resource directory (type, name, first language) as Windows
// walks a mapped image; uxtheme.dll (uxtheme.cs) is always loaded. The thread id is the managed
// thread id. FlushInstructionCache has nothing to flush on x64 once the range is real; GetLocalTime
// reads the clock.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1
{
    internal sealed class HostLibrary
    {
        internal string Path;
        internal int Loads;
    }

    [ThreadStatic] private static uint lastError;
    private static readonly Dictionary<long, IntPtr> virtualBlocks = new Dictionary<long, IntPtr>();
    private static readonly Dictionary<long, object> criticalSections = new Dictionary<long, object>();

    internal static unsafe int lstrlenW(char* s)
    {
        return s == null ? 0 : (int)wcslen(s);
    }

    internal static unsafe void* VirtualAlloc(long lpAddress, ulong dwSize, uint flAllocationType, uint flProtect)
    {
        if (dwSize == 0)
        {
            SetLastError(87);
            return null;
        }
        IntPtr raw = Marshal.AllocHGlobal((IntPtr)(long)(dwSize + 4095));
        long block = ((long)raw + 4095) & ~4095L;
        memset((void*)block, 0, dwSize);
        lock (virtualBlocks) virtualBlocks[block] = raw;
        return (void*)block;
    }

    /// <summary>
    /// Only MEM_RELEASE (0x8000) of a whole block (size 0, the address VirtualAlloc gave) is kept;
    /// anything else fails with ERROR_INVALID_PARAMETER (87).
    /// </summary>
    internal static unsafe int VirtualFree(void* lpAddress, ulong dwSize, uint dwFreeType)
    {
        IntPtr raw;
        lock (virtualBlocks)
        {
            if (dwFreeType != 0x8000 || dwSize != 0 || !virtualBlocks.TryGetValue((long)lpAddress, out raw))
            {
                SetLastError(87);
                return 0;
            }
            virtualBlocks.Remove((long)lpAddress);
        }
        Marshal.FreeHGlobal(raw);
        return 1;
    }

    internal static uint GetLastError()
    {
        return lastError;
    }

    internal static void SetLastError(uint dwErrCode)
    {
        lastError = dwErrCode;
    }

    internal static uint GetCurrentThreadId()
    {
        return (uint)Environment.CurrentManagedThreadId;
    }

    internal static void DebugBreak()
    {
        if (Debugger.IsAttached) Debugger.Break();
    }

    internal static nint GetCurrentProcess()
    {
        return -1;
    }

    /// <summary>
    /// Ends this process with the exit code; other processes' handles are not kept here, so they
    /// fail with ERROR_INVALID_HANDLE (6).
    /// </summary>
    internal static int TerminateProcess(nint hProcess, uint uExitCode)
    {
        if (hProcess == -1) Environment.Exit((int)uExitCode);
        SetLastError(6);
        return 0;
    }

    private static unsafe object CriticalSectionLock(_RTL_CRITICAL_SECTION* cs)
    {
        lock (criticalSections)
        {
            if (!criticalSections.TryGetValue((long)cs, out object monitor)) criticalSections[(long)cs] = monitor = new object();
            return monitor;
        }
    }

    internal static unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* cs)
    {
        lock (criticalSections) criticalSections[(long)cs] = new object();
    }

    internal static unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* cs)
    {
        Monitor.Enter(CriticalSectionLock(cs));
    }

    internal static unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* cs)
    {
        Monitor.Exit(CriticalSectionLock(cs));
    }

    internal static unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* cs)
    {
        lock (criticalSections) criticalSections.Remove((long)cs);
    }

    /// <summary>
    /// A name without an extension gets ".dll"; a missing file gives ERROR_MOD_NOT_FOUND (126), a
    /// file that is not a PE image ERROR_BAD_EXE_FORMAT (193). Loading a loaded file again gives
    /// the same handle and one more load to free. uxtheme.dll is stubs/uxtheme.cs: a handle-table
    /// entry without an image, held by the process as well, so it is never unloaded.
    /// </summary>
    internal static unsafe HINSTANCE__* LoadLibraryW(char* lpLibFileName)
    {
        string name = new string(lpLibFileName).Replace('\\', Path.DirectorySeparatorChar);
        if (Path.GetExtension(name) == "") name += ".dll";
        bool standIn = Path.GetFileName(name).ToLowerInvariant() == "uxtheme.dll";
        string path = standIn ? "uxtheme.dll" : Path.GetFullPath(File.Exists(name) ? name : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name));
        lock (HostHandles)
        {
            foreach (var entry in HostHandles)
            {
                if (entry.Value is HostLibrary loaded && loaded.Path == path)
                {
                    loaded.Loads++;
                    return (HINSTANCE__*)entry.Key;
                }
            }
            if (standIn)
            {
                return (HINSTANCE__*)HostAdd(new HostLibrary { Path = path, Loads = 2 });
            }
            if (!File.Exists(path))
            {
                SetLastError(126);
                return null;
            }
            byte[] bytes = File.ReadAllBytes(path);
            if (bytes.Length < 64 || bytes[0] != 'M' || bytes[1] != 'Z')
            {
                SetLastError(193);
                return null;
            }
            IntPtr image = Marshal.AllocHGlobal(bytes.Length);
            Marshal.Copy(bytes, 0, image, bytes.Length);
            HostHandles[(long)image] = new HostLibrary { Path = path, Loads = 1 };
            return (HINSTANCE__*)image;
        }
    }

    internal static unsafe int FreeLibrary(HINSTANCE__* hLibModule)
    {
        lock (HostHandles)
        {
            if (!(HostGet<HostLibrary>((long)hLibModule) is HostLibrary library))
            {
                SetLastError(6);
                return 0;
            }
            if (--library.Loads == 0)
            {
                HostHandles.Remove((long)hLibModule);
                Marshal.FreeHGlobal((IntPtr)hLibModule);
            }
            return 1;
        }
    }

    /// <summary>
    /// lpName and lpType are resource ids (up to 0xFFFF) or char* names ("#12" names id 12, other
    /// names match case-insensitively). Returns the resource's IMAGE_RESOURCE_DATA_ENTRY, as Windows
    /// does; null with ERROR_RESOURCE_TYPE_NOT_FOUND (1813) when it is not there.
    /// </summary>
    internal static unsafe HRSRC__* FindResourceW(HINSTANCE__* hModule, ulong lpName, long lpType)
    {
        var image = (byte*)hModule;
        if (HostGet<HostLibrary>((long)image) == null)
        {
            SetLastError(6);
            return null;
        }
        byte* nt = image + *(int*)(image + 60);
        byte* optional = nt + 24;
        byte* root = PeRvaToPointer(image, *(uint*)(optional + (*(ushort*)optional == 0x20B ? 112 : 96) + 16));
        byte* node = root;
        ulong[] keys = { (ulong)lpType, lpName, 0 };
        for (int level = 0; level < 3 && node != null; level++)
        {
            byte* found = null;
            int count = *(ushort*)(node + 12) + *(ushort*)(node + 14);
            for (int i = 0; i < count && found == null; i++)
            {
                var entry = (uint*)(node + 16 + 8 * i);
                if (level == 2 || ResourceNameMatches(root, entry[0], keys[level])) found = root + (entry[1] & 0x7FFFFFFF);
            }
            node = found;
        }
        if (node == null) SetLastError(1813);
        return (HRSRC__*)node;
    }

    private static unsafe bool ResourceNameMatches(byte* root, uint name, ulong key)
    {
        if (key <= 0xFFFF) return name == key;
        if ((name & 0x80000000) == 0) return new string((char*)key) == "#" + name;
        var stored = (char*)(root + (name & 0x7FFFFFFF));
        return string.Equals(new string(stored + 1, 0, stored[0]), new string((char*)key), StringComparison.OrdinalIgnoreCase);
    }

    private static unsafe byte* PeRvaToPointer(byte* image, uint rva)
    {
        byte* nt = image + *(int*)(image + 60);
        byte* section = nt + 24 + *(ushort*)(nt + 20);
        for (int i = 0; rva != 0 && i < *(ushort*)(nt + 6); i++, section += 40)
        {
            uint start = *(uint*)(section + 12);
            if (rva >= start && rva < start + Math.Max(*(uint*)(section + 8), *(uint*)(section + 16))) return image + *(uint*)(section + 20) + (rva - start);
        }
        return null;
    }

    internal static unsafe void* LoadResource(HINSTANCE__* hModule, HRSRC__* hResInfo)
    {
        return hResInfo == null ? null : PeRvaToPointer((byte*)hModule, *(uint*)hResInfo);
    }

    internal static unsafe void* LockResource(void* hResData)
    {
        return hResData;
    }

    internal static unsafe uint SizeofResource(HINSTANCE__* hModule, HRSRC__* hResInfo)
    {
        return hResInfo == null ? 0 : ((uint*)hResInfo)[1];
    }

    internal static unsafe int FlushInstructionCache(nint hProcess, void* lpBaseAddress, ulong dwSize)
    {
        if (hProcess != GetCurrentProcess() || (lpBaseAddress == null && dwSize != 0))
        {
            SetLastError(87);
            return 0;
        }
        return 1;
    }

    internal static unsafe void GetLocalTime(_SYSTEMTIME* lpSystemTime)
    {
        var now = DateTime.Now;
        var w = (ushort*)lpSystemTime;
        w[0] = (ushort)now.Year;
        w[1] = (ushort)now.Month;
        w[2] = (ushort)now.DayOfWeek;
        w[3] = (ushort)now.Day;
        w[4] = (ushort)now.Hour;
        w[5] = (ushort)now.Minute;
        w[6] = (ushort)now.Second;
        w[7] = (ushort)now.Millisecond;
    }
}
