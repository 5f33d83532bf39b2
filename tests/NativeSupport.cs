using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// Test support for the native module: zeroed unmanaged blocks, and a COM object made of a vtable of
// delegates that counts its references and answers the IIDs it is given.
internal static unsafe class Native
{
    private static readonly List<object> keepAlive = new List<object>();

    public static byte* Zeroed(int size)
    {
        var p = (byte*)Marshal.AllocHGlobal(size);
        for (var i = 0; i < size; i++) p[i] = 0;
        return p;
    }

    public static long* Slot(long value = 0)
    {
        var p = (long*)Zeroed(8);
        *p = value;
        return p;
    }

    // Function pointer for a delegate that stays alive for the whole run.
    public static IntPtr Fn(Delegate d)
    {
        lock (keepAlive) keepAlive.Add(d);
        return Marshal.GetFunctionPointerForDelegate(d);
    }

    public static Guid Iid(_GUID* iid)
    {
        return *(Guid*)iid;
    }
}

internal sealed unsafe class FakeCom
{
    public delegate int QueryFn(IntPtr self, Guid* iid, IntPtr* ppv);
    public delegate uint CountFn(IntPtr self);

    public int Refs = 1;
    public readonly List<Guid> Answers = new List<Guid> { new Guid("00000000-0000-0000-C000-000000000046") };
    public readonly IntPtr Pointer;

    // methods fill the vtable slots after IUnknown's three, in order.
    public FakeCom(params Delegate[] methods)
    {
        var vtbl = (IntPtr*)Native.Zeroed(8 * (3 + methods.Length));
        vtbl[0] = Native.Fn(new QueryFn(Query));
        vtbl[1] = Native.Fn(new CountFn(self => (uint)++Refs));
        vtbl[2] = Native.Fn(new CountFn(self => (uint)--Refs));
        for (var i = 0; i < methods.Length; i++) vtbl[3 + i] = Native.Fn(methods[i]);
        Pointer = (IntPtr)Native.Slot((long)vtbl);
    }

    public long Address => (long)Pointer;

    private int Query(IntPtr self, Guid* iid, IntPtr* ppv)
    {
        if (!Answers.Contains(*iid))
        {
            *ppv = IntPtr.Zero;
            return -2147467262;
        }
        Refs++;
        *ppv = self;
        return 0;
    }
}
