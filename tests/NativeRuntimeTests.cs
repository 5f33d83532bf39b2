using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using PowerLanguage.PLDataLoader.Native;
using PowerLanguage.PLDataLoader.Native.details;
using Xunit;
using static Module1;

public unsafe class NativeRuntimeTests
{
    private const int EPointer = -2147467261, EFail = -2147467259, EInvalidArg = -2147024809, EOutOfMemory = -2147024882;
    private static readonly uint[] Lower = { 20, 10, 0 }, Keys = { 10, 20, 30 };
    private delegate int CheckedFn(uint a, uint b, uint* result);
    private delegate void It(long* it);
    private delegate void Find(uint* key, long* it);
    private delegate void Call(IntPtr self);

    private static int Hr(Func<int> f)
    {
        try
        {
            return f();
        }
        catch (COMException e)
        {
            return e.ErrorCode;
        }
    }

    private static char* W(string s) => (char*)Marshal.StringToHGlobalUni(s);

    private static _bstr_t* B(string s) => s == null ? (_bstr_t*)Native.Slot() : InitBstrFromString((_bstr_t*)Native.Slot(), s);

    private static byte[] Bytes(byte* p, int n)
    {
        var r = new byte[n];
        Marshal.Copy((IntPtr)p, r, 0, n);
        return r;
    }

    private static int Refs(void* b) => *(int*)(*(long*)b + 16);

    // A PE file whose string table holds block 3 only: ids 32-36 empty, id 37 "Hi".
    private static string ResourceFile()
    {
        var b = new byte[0x300];
        void Put(int at, int v) => BitConverter.GetBytes(v).CopyTo(b, at);
        b[0] = (byte)'M';
        b[1] = (byte)'Z';
        foreach (var (at, v) in new[] { (60, 64), (64, 0x4550), (70, 1), (84, 240), (88, 0x20B), (216, 0x200), (220, 0x100), (336, 0x100), (340, 0x200), (344, 0x100), (348, 0x200),
            (0x20C, 1 << 16), (0x210, 6), (0x214, unchecked((int)0x80000018)), (0x224, 1 << 16), (0x228, 3), (0x22C, unchecked((int)0x80000030)),
            (0x23C, 1 << 16), (0x240, 0x409), (0x244, 0x48), (0x248, 0x258), (0x24C, 16), (0x262, 2 | 'H' << 16), (0x266, 'i') })
            Put(at, v);
        var path = Path.Combine(Path.GetTempPath(), "native004res.dll");
        File.WriteAllBytes(path, b);
        return path;
    }

    // A map (aux 0, head 16, size 24) of n-byte nodes, _Isnil at nil, the keys inserted as a plain search tree.
    private static long* Tree(int n, int nil, params int[] keys)
    {
        long* m = (long*)Native.Zeroed(32), h = (long*)Native.Zeroed(n);
        m[0] = (long)Native.Slot((long)m);
        m[2] = h[0] = h[1] = h[2] = (long)h;
        m[3] = keys.Length;
        ((byte*)h)[nil] = 1;
        foreach (var k in keys)
        {
            long* node = (long*)Native.Zeroed(n), parent = h, p = (long*)h[1];
            var side = 1;
            for (; p != h; p = (long*)p[side]) side = k < *(int*)((parent = p) + 3) ? 0 : 2;
            node[0] = node[2] = (long)h;
            node[1] = (long)parent;
            *(int*)(node + 3) = k;
            parent[side] = (long)node;
            if (h[0] == (long)h || k < *(int*)((long*)h[0] + 3)) h[0] = (long)node;
            if (h[2] == (long)h || k > *(int*)((long*)h[2] + 3)) h[2] = (long)node;
        }
        return m;
    }

    private static long Root(long* m) => ((long*)m[2])[1];

    // Lower bounds of 15, 10 and 31 in a map of 10, 20, 30 (0: end()).
    private static uint[] Finds(long* m, Find f)
    {
        long* it = stackalloc long[2];
        return new uint[] { 15, 10, 31 }.Select(k =>
        {
            f(&k, it);
            return it[1] == m[2] ? 0 : *(uint*)(it[1] + 24);
        }).ToArray();
    }

    private static uint[] Walk(long* m, It begin, It next, Func<long, long, bool> ne, Func<long, long> at)
    {
        long* it = stackalloc long[2], end = stackalloc long[2];
        end[1] = m[2];
        var keys = new List<uint>();
        for (begin(it); ne((long)it, (long)end); next(it)) keys.Add(*(uint*)at((long)it));
        return keys.ToArray();
    }

    private static byte* SafeArray(params int[] values)
    {
        byte* a = Native.Zeroed(32), data = Native.Zeroed(24 * values.Length);
        *(ushort*)a = 1;
        *(ushort*)(a + 2) = 0x800;
        *(uint*)(a + 4) = 24;
        *(byte**)(a + 16) = data;
        *(int*)(a + 24) = values.Length;
        for (var i = 0; i < values.Length; i++)
        {
            *(ushort*)(data + 24 * i) = 3;
            *(int*)(data + 24 * i + 8) = values[i];
        }
        return a;
    }

    [Fact]
    public void ErrnoBecomesComErrorOrPassesBack()
    {
        Assert.Equal(new[] { 0, 80, EInvalidArg, EInvalidArg, EOutOfMemory, EFail, EFail },
            new[] { 0, 80, 22, 34, 12, 1, -5 }.Select(e => Hr(() => ThrowOnCrtError(e))));
    }

    [Fact]
    public void StringCopiesCountCharactersAndTheTerminator()
    {
        char* d = (char*)Native.Zeroed(16), s = W("abc");
        for (var i = 0; i < 8; i++) d[i] = 'x';
        Assert.Equal(0, wmemcpy_s(d, 8, s, 2));
        var two = new string(d, 0, 3);
        CopySimpleStringChars(d, 8, s, -1);
        Assert.Equal(("abx", "abc\0x"), (two, new string(d, 0, 5)));
        Assert.Equal(new[] { 0, EInvalidArg, EInvalidArg, EInvalidArg },
            new[] { Hr(() => { CopyWideCharsChecked(d, 3, s, 3); return 0; }), Hr(() => { CopyWideCharsChecked(d, 2, s, 3); return 0; }),
                Hr(() => { CopySimpleStringChars(d, 3, s, -1); return 0; }), Hr(() => { CopyWideCharsChecked(null, 3, s, 3); return 0; }) });
    }

    [Fact]
    public void CStringDataIsSharedCountedAndSized()
    {
        long* a = Native.Slot(), b = Native.Slot();
        InitEmptyCString((ATL.CStringT*)a);
        var nil = (long)GetDefaultStringManager() + 8;
        Assert.Equal((nil, nil + 24), ((long)GetSimpleStringData((ATL.CSimpleStringT*)a), *a));
        char* p = GetSimpleStringBufferForWrite((ATL.CSimpleStringT*)a, 5);
        for (var i = 0; i < 5; i++) p[i] = "hello"[i];
        ChangeSimpleStringLength((ATL.CSimpleStringT*)a, 4);
        var d = (int*)GetSimpleStringData((ATL.CSimpleStringT*)a);
        CopySimpleString((ATL.CSimpleStringT*)b, (ATL.CSimpleStringT*)a);
        var shared = (*b == *a, d[4]);
        DestroySimpleString((ATL.CSimpleStringT*)b);
        Assert.Equal(((true, 2), 1, 4, "hell"), (shared, d[4], d[2], new string(p)));
        Assert.Equal(EInvalidArg, Hr(() => { ChangeSimpleStringLength((ATL.CSimpleStringT*)a, 100); return 0; }));
        DestroySimpleString((ATL.CSimpleStringT*)a);
    }

    [Fact]
    public void StringResourcesAreFoundByBlock()
    {
        long* res = Native.Slot(), none = Native.Slot(1);
        LoadCommonResLibrary((common_res.CCommonRes*)res, W(ResourceFile()));
        LoadCommonResLibrary((common_res.CCommonRes*)none, W("missing004"));
        var h = GetCommonResModule((common_res.CCommonRes*)res);
        var hi = (ushort*)FindStringResourceImage(h, 37);
        Assert.Equal((2, "Hi"), (hi[0], new string((char*)hi + 1, 0, 2)));
        Assert.Equal((long)hi, (long)FindStringResourceImage(h, 37 + (1u << 20)));
        Assert.Equal(new long[] { 0, 0, 0, 0 }, new[] { (long)FindStringResourceImage(h, 36), (long)FindStringResourceImage(h, 38), (long)FindStringResourceImage(h, 15), (long)GetCommonResModule((common_res.CCommonRes*)none) });
        FreeCommonResLibrary((common_res.CCommonRes*)res);
    }

    [Fact]
    public void ResourceLibraryIsFreedOnce()
    {
        var path = W(ResourceFile());
        long* a = Native.Slot(), b = Native.Slot();
        LoadCommonResLibrary((common_res.CCommonRes*)a, path);
        LoadCommonResLibrary((common_res.CCommonRes*)b, path);
        Assert.Equal(*a, *b);
        FreeCommonResLibrary((common_res.CCommonRes*)a);
        FreeCommonResLibrary((common_res.CCommonRes*)a);
        Assert.Equal(0L, (long)GetCommonResModule((common_res.CCommonRes*)a));
        Assert.NotEqual(0L, (long)FindStringResourceImage(GetCommonResModule((common_res.CCommonRes*)b), 37));
        FreeCommonResLibrary((common_res.CCommonRes*)b);
        Assert.Equal(0L, *b);
    }

    [Fact]
    public void CheckedArithmeticCopiesRejectOverflow()
    {
        foreach (CheckedFn add in new CheckedFn[] { TryAddUint, AddUintWithOverflowCheck, TryAddUInt32, TryAddUnsignedInt })
        {
            uint r = 7;
            Assert.Equal((-1, -1, 7u, 0, 3u), (add(uint.MaxValue, 1, &r), add(uint.MaxValue, 2, &r), r, add(1, 2, &r), r));
        }
        foreach (CheckedFn mul in new CheckedFn[] { TryMultiplyUint, MultiplyUintWithOverflowCheck, TryMultiplyUInt32, TryMultiplyUnsignedInt })
        {
            uint r = 7;
            Assert.Equal((-1, -1, 7u, 0, 4294901760u), (mul(65536, 65536, &r), mul(70000, 70000, &r), r, mul(65536, 65535, &r), r));
        }
    }

    [Fact]
    public void DoublesAreNearlyEqualWithinAnAbsoluteTolerance()
    {
        double a = 1, b = 1 + 1e-13, c = 1e6, d = 1e6 + 1e-9;
        Assert.Equal((true, false), (AreDoublesNearlyEqual(&a, &b), AreDoublesNearlyEqual(&c, &d)));
    }

    [Fact]
    public void BstrLengthCompareAndCopy()
    {
        _bstr_t* none = B(null), empty = B(""), abc = B("abc"), abd = B("abd");
        var nullData = (_bstr_t.Data_t*)Native.Slot();
        Assert.Equal((0u, 0u, 3u, 0L), (GetBstrLength(none), GetBstrDataLength(nullData), GetBstrLength(abc), (long)GetBstrWideString(none)));
        Assert.Equal("abc", new string(GetBstrWideString(abc)));
        Assert.Equal(new[] { 0, 0, 0, 0, -1, 1, 0 }, new[] { CompareBstrs(none, none), CompareBstrs(abc, abc), CompareBstrs(none, empty), CompareBstrs(empty, none), CompareBstrs(none, abc), CompareBstrs(abc, none), Math.Sign(CompareBstrs(abc, abd)) + 1 });
        Assert.Equal((true, false, false, true), (AreBstrsEqual(none, empty), AreBstrsNotEqual(none, empty), AreBstrsEqual(abc, abd), AreBstrsNotEqual(abc, abd)));
        var odd = Native.Slot((long)SysAllocStringByteLen((long)W("a\0b"), 3));
        var copy = DuplicateBstrData((_bstr_t.Data_t*)odd);
        Assert.Equal((3u, 'a', '\0', true, 0L), (SysStringByteLen((long)copy), copy[0], copy[1], (long)copy != *odd, (long)DuplicateBstrData(nullData)));
        Assert.Equal(("", "a\0b"), (ConvertBstrToString((char*)null), ConvertBstrToString((char*)Marshal.StringToBSTR("a\0b"))));
    }

    [Fact]
    public void VariantsChangeTypeAndCopy()
    {
        Assert.Equal((0, EFail), (Hr(() => { ThrowOnFailedHresult(1); return 0; }), Hr(() => { ThrowOnFailedHresult(EFail); return 0; })));
        byte* v = Native.Zeroed(24), d = Native.Zeroed(24);
        *(ushort*)v = 3;
        *(int*)(v + 8) = 5;
        ChangeVariantType((_variant_t*)v, 8, null);
        ChangeVariantType((_variant_t*)d, 3, (_variant_t*)v);
        Assert.Equal((8, "5", 3, 5), (*(ushort*)v, BstrToString(*(long*)(v + 8)), *(ushort*)d, *(int*)(d + 8)));
        *(long*)(v + 8) = StringToBstr("x");
        Assert.Equal(-2147352571, Hr(() => { ChangeVariantType((_variant_t*)d, 3, (_variant_t*)v); return 0; }));
        var f = new FakeCom();
        *(ushort*)d = 13;
        *(long*)(d + 8) = f.Address;
        InitVariantFromCopy((_variant_t*)d, (_variant_t*)v);
        Assert.Equal((1, 8, "x", true), (f.Refs, *(ushort*)d, BstrToString(*(long*)(d + 8)), *(long*)(d + 8) != *(long*)(v + 8)));
    }

    [Fact]
    public void SafeArrayIsDestroyedOnlyWhenUnlockedAndDetached()
    {
        var a = SafeArray(10, 20);
        long* w = Native.Slot((long)a);
        var fw = (ATL.CComSafeArray*)w;
        var v = (tagVARIANT*)Native.Zeroed(24);
        int one = 1, two = 2;
        Assert.Equal((12, 0, 20, -2147352565), (GetSafeArrayElementType(fw), GetSafeArrayElement(fw, &one, v), *(int*)((byte*)v + 8), GetSafeArrayElement(fw, &two, v)));
        Assert.Equal((-2147418113, (long)a), (UnlockDestroyAndClearSafeArray(fw), *w));
        AcquireSafeArrayLock(fw);
        AcquireSafeArrayLock(fw);
        Assert.Equal((-2147352563, (long)a, 1), (UnlockDestroyAndClearSafeArray(fw), *w, *(int*)(a + 8)));
        Assert.Equal(((long)a, 0L, 0), ((long)UnlockAndDetachSafeArray(fw), *w, *(int*)(a + 8)));
        Assert.Equal(0, UnlockDestroyAndClearSafeArray(fw));
        *w = (long)a;
        AcquireSafeArrayLock(fw);
        Assert.Equal((0, 0L), (UnlockDestroyAndClearSafeArray(fw), *w));
    }

    [Fact]
    public void ComHoldersThrowOnEmptyTolerateNoInterfaceAttachAndRelease()
    {
        FakeCom a = new FakeCom(), b = new FakeCom(), none = new FakeCom();
        none.Answers.Clear();
        long* s = Native.Slot(), t = Native.Slot(), c = Native.Slot(99);
        Assert.Equal((EPointer, EPointer, 1), (Hr(() => (int)GetUnknownPtrChecked((UnknownPtr*)s)), Hr(() => IsUnknownPtrNull((UnknownPtr*)s, 1) ? 1 : 0), IsUnknownPtrNull((UnknownPtr*)s, 0) ? 1 : 0));
        InitUnknownPtrFromUserSinkHelperObject((UnknownPtr*)s, (ATL.rp*)a.Pointer);
        InitUnknownPtrFromUserSinkHelperObject((UnknownPtr*)t, (ATL.rp*)none.Pointer);
        Assert.Equal((a.Address, 2, 0L), ((long)GetUnknownPtrChecked((UnknownPtr*)s), a.Refs, *t));
        Assert.Equal((-2147221164, 0L), (Hr(() => { InitManagePriceSeriesPtrFromClsid((ManagePriceSeriesPtr*)c, (_GUID*)Native.Zeroed(16), null, 1); return 0; }), *c));
        AttachUnknownPtr((UnknownPtr*)s, (IUnknown*)b.Pointer);
        Assert.Equal((1, 1, b.Address), (a.Refs, b.Refs, *s));
        ReleaseAndGetUnknownPtrAddress((UnknownPtr*)s);
        Assert.Equal((0, 0L), (b.Refs, *s));
    }

    [Fact]
    public void DetachHandsOverThePointer()
    {
        var f = new FakeCom();
        long* p = Native.Slot(f.Address), q = Native.Slot(7);
        Assert.Equal((f.Address, 0L, 1, 7L, 0L), ((long)DetachTypeInfoComPtr((ATL.TypeInfoComPtrBase*)p), *p, f.Refs, (long)DetachComBstr((ATL.CComBSTR*)q), *q));
    }

    [Fact]
    public void IntrusiveHolderCountsOnlyCopies()
    {
        var f = new FakeCom();
        long* x = Native.Slot(), y = Native.Slot(), z = Native.Slot();
        InitSinkIntrusivePtr((SinkIntrusivePtr*)x, (sink*)f.Pointer, false);
        InitSinkIntrusivePtr((SinkIntrusivePtr*)y, null, true);
        var adopted = (f.Refs, *x, *y);
        CopySinkIntrusivePtr((SinkIntrusivePtr*)z, (SinkIntrusivePtr*)x);
        var copied = f.Refs;
        SwapSinkIntrusivePtrs((SinkIntrusivePtr*)x, (SinkIntrusivePtr*)y);
        var swapped = (f.Refs, *x, *y);
        DestroySinkIntrusivePtr((SinkIntrusivePtr*)z);
        Assert.Equal(((1, f.Address, 0L), 2, (2, 0L, f.Address), 1, f.Address), (adopted, copied, swapped, f.Refs, *z));
    }

    [Fact]
    public void SharedAndWeakCounts()
    {
        var destroyed = 0;
        var vtbl = (IntPtr*)Native.Zeroed(24);
        vtbl[2] = Native.Fn(new Call(self => destroyed++));
        long* pi = (long*)Native.Zeroed(16), empty = Native.Slot(), copy = Native.Slot(5);
        pi[0] = (long)vtbl;
        pi[1] = 1L | 1L << 32;
        long* live = Native.Slot((long)pi);
        CopySharedCount((boost.detail.shared_count*)copy, (boost.detail.shared_count*)empty);
        var fromEmpty = *copy;
        CopySharedCount((boost.detail.shared_count*)copy, (boost.detail.shared_count*)live);
        DestroyWeakCount((boost.detail.weak_count*)empty);
        DestroyWeakCount((boost.detail.weak_count*)live);
        Assert.Equal((0L, (long)pi, 0, 2, 1), (fromEmpty, *copy, GetWeakCountUseCount((boost.detail.weak_count*)empty), GetWeakCountUseCount((boost.detail.weak_count*)live), destroyed));
    }

    [Fact]
    public void CriticalSectionsInitLockAndDelete()
    {
        byte* cs = Native.Zeroed(48), auto = Native.Zeroed(48);
        for (var i = 0; i < 48; i++) cs[i] = auto[i] = 0xFF;
        ZeroComCriticalSection((ATL.CComCriticalSection*)cs);
        InitAutoDeleteCriticalSection((ATL.CComAutoDeleteCriticalSection*)auto);
        Assert.Equal(new byte[40].Concat(Enumerable.Repeat((byte)0xFF, 8)), Bytes(cs, 48));
        Assert.Equal(new byte[41], Bytes(auto, 41));
        long* guard = Native.Slot();
        var results = new List<int>();
        AcquireCritSecHelperGuard((CritSecHelper.mr*)guard, (ATL.CComAutoCriticalSection*)cs);
        var other = new Thread(() => { results.Add(LockComCriticalSection((ATL.CComCriticalSection*)cs)); results.Add(UnlockComCriticalSection((ATL.CComCriticalSection*)cs)); });
        other.Start();
        var early = other.Join(200);
        ReleaseCritSecHelperGuard((CritSecHelper.mr*)guard);
        other.Join();
        auto[40] = 1;
        DestroyAutoDeleteCriticalSection((ATL.CComAutoDeleteCriticalSection*)auto);
        Assert.Equal((false, "0,0", 0, 0), (early, string.Join(",", results), DeleteComCriticalSection((ATL.CComCriticalSection*)cs), (int)auto[40]));
    }

    [Fact]
    public void AtlObjectQueryInterfaceAndCounts()
    {
        var f = new FakeCom();
        void* ppv;
        var unknown = new Guid("00000000-0000-0000-C000-000000000046");
        var found = (QueryComObjectRootInterface((void*)f.Pointer, GetUserSinkComMap(), GetUuidOfUserSink(), &ppv), (long)ppv);
        var viaUnknown = QueryComObjectRootInterface((void*)f.Pointer, GetUserSinkComMap(), (_GUID*)&unknown, &ppv);
        var missing = (QueryComObjectRootInterface((void*)f.Pointer, GetUserSinkComMap(), GetUuidOfDispatch(), &ppv), (long)ppv);
        var count = (int*)Native.Slot(1);
        Assert.Equal(((0, f.Address), 0, (-2147467262, 0L), 3, 2u, 1u), (found, viaUnknown, missing, f.Refs, AddRefMultiThreadObjectRoot((ATL.mg*)count), ReleaseMultiThreadObjectRoot((ATL.mg*)count)));
    }

    [Fact]
    public void PerformanceCounterGivesMillisecondsAfterOneTimeInit()
    {
        var count = Native.Slot(25000);
        PerformanceFrequencyInitFlags |= 1;
        PerformanceFrequency = 10000000;
        var ms = GetPerformanceCounterMilliseconds((BugSlayerUtil.PerfomanceCounter*)count);
        PerformanceFrequencyInitFlags &= ~1u;
        GetPerformanceCounterMilliseconds((BugSlayerUtil.PerfomanceCounter*)count);
        Assert.Equal((2.5, Stopwatch.Frequency, 1u), (ms, PerformanceFrequency, PerformanceFrequencyInitFlags & 1));
    }

    [Fact]
    public void CrtMemoryIsGivenAndFreed()
    {
        foreach (var free in new Action<long>[] { p => FreeCrtMemory((void*)p), p => ReleaseCrtMemory((void*)p), p => FreeWithCrt((void*)p) })
        {
            var p = (long)AllocateWithCrt(16);
            Assert.NotEqual(0L, p);
            free(p);
        }
    }

    [Fact]
    public void UintMapsFindIterateCopyAndDestroy()
    {
        long* bs = Tree(48, 41, 20, 10, 30), bl = Tree(104, 97, 20, 10, 30), bp = Tree(32, 29, 20, 10, 30), copy = (long*)Native.Zeroed(32);
        gnw((std.il*)copy, (std.il*)bp);
        Assert.Equal(Lower, Finds(bs, (k, it) => ghr((std.bs*)bs, (std.bs.iterator*)it, k)));
        Assert.Equal(Lower, Finds(bl, (k, it) => gmf((std.bl*)bl, (std.bl.iterator*)it, k)));
        Assert.Equal(Lower, Finds(copy, (k, it) => gpj((std.bp*)copy, (std.bp.iterator*)it, k)));
        Assert.Equal(Keys, Walk(bs, it => gke((std.bs*)bs, (std.bs.iterator*)it), it => ghw((std.bs.iterator*)it),
            (a, b) => gjj((std.bs.const_iterator*)a, (std.bs.const_iterator*)b), a => (long)gij((std.bs.iterator*)a)));
        Assert.Equal(Keys, Walk(bl, it => gmm((std.bl*)bl, (std.bl.iterator*)it), it => gmq((std.bl.iterator*)it),
            (a, b) => glq((std.bl.const_iterator*)a, (std.bl.const_iterator*)b), a => (long)gpg((std.bl.iterator*)a)));
        Assert.Equal(Keys, Walk(copy, it => { it[1] = ((long*)copy[2])[0]; }, it => gow((std.bp.const_iterator*)it),
            (a, b) => gpl((std.bp.const_iterator*)a, (std.bp.const_iterator*)b), a => ((long*)a)[1] + 24));
        Assert.NotEqual(bp[2], copy[2]);
        gkn((std.gy*)bs);
        gmc((std.hx*)bl);
        gpc((std.il*)bp);
        gpc((std.il*)copy);
        Assert.Equal(new long[8], new[] { bs[2], bs[3], bl[2], bl[3], bp[2], bp[3], copy[2], copy[3] });
    }

    [Fact]
    public void IntVariantMapFindIterateAndClearOnDestroy()
    {
        var m = Tree(64, 57, 20, 10, 30);
        var f = new FakeCom();
        var node = (byte*)Root(m);
        *(ushort*)(node + 32) = 13;
        *(long*)(node + 40) = f.Address;
        Assert.Equal(Lower, Finds(m, (k, it) => hum((std.sw*)m, (std.sw.iterator*)it, (int*)k)));
        Assert.Equal(Keys, Walk(m, it => hto((std.sw*)m, (std.sw.iterator*)it), it => huc((std.sw.iterator*)it),
            (a, b) => htz((std.sw.const_iterator*)a, (std.sw.const_iterator*)b), a => (long)hub((std.sw.iterator*)a)));
        hrh((std.sy*)m);
        Assert.Equal((0, 0L), (f.Refs, m[2]));
    }

    [Fact]
    public void IntMapsFindIterateAndDestroy()
    {
        long* vr = Tree(48, 41, 20, 10, 30), vs = Tree(40, 33, 20, 10, 30), vu = Tree(64, 57, 20, 10, 30);
        var name = B("n");
        InitBstrFromCopy((_bstr_t*)(Root(vr) + 32), name);
        Assert.Equal(Lower, Finds(vr, (k, it) => FindLowerBoundInExchangeMap((std.ExchangeMap*)vr, (std.ExchangeMap.iterator*)it, (int*)k)));
        Assert.Equal(Lower, Finds(vs, (k, it) => igk((std.vs*)vs, (std.vs.iterator*)it, (int*)k)));
        Assert.Equal(Lower, Finds(vu, (k, it) => igu((std.vu*)vu, (std.vu.iterator*)it, (int*)k)));
        Assert.Equal(Keys, Walk(vr, it => BeginExchangeMapIterator((std.ExchangeMap*)vr, (std.ExchangeMap.iterator*)it), it => IncrementExchangeMapIterator((std.ExchangeMap.iterator*)it),
            (a, b) => IsNotEqualExchangeMapIterator((std.ExchangeMap.const_iterator*)a, (std.ExchangeMap.const_iterator*)b), a => (long)GetExchangeMapIteratorValue((std.ExchangeMap.iterator*)a)));
        Assert.Equal(Keys, Walk(vs, it => ijj((std.vs*)vs, (std.vs.iterator*)it), it => inb((std.vs.iterator*)it),
            (a, b) => inc((std.vs.const_iterator*)a, (std.vs.const_iterator*)b), a => (long)ihp((std.vs.iterator*)a)));
        Assert.Equal(Keys, Walk(vu, it => ikb((std.vu*)vu, (std.vu.iterator*)it), it => inf((std.vu.iterator*)it),
            (a, b) => ing((std.vu.const_iterator*)a, (std.vu.const_iterator*)b), a => (long)iht((std.vu.iterator*)a)));
        var shared = Refs(name);
        DestroyExchangeMap((vw*)vr);
        ibk((vx*)vs);
        ibl((vy*)vu);
        Assert.Equal((2, 1, 0L, 0L, 0L), (shared, Refs(name), vr[2], vs[2], vu[2]));
    }

    [Fact]
    public void SymbolInfoRecordsCopyDestructAndGrow()
    {
        var src = Native.Zeroed(96);
        for (var i = 0; i < 4; i++) InitBstrFromString((_bstr_t*)(src + 8 * i), "s" + i);
        for (var i = 32; i < 96; i++) src[i] = (byte)i;
        byte* dst = Native.Zeroed(96), heap = (byte*)@new(96);
        int[] RefsOf() => Enumerable.Range(0, 4).Select(i => Refs(src + 8 * i)).ToArray();
        PlaceRawSymbolInfoCopy((raw_symbol_info*)dst, (raw_symbol_info*)src);
        PlaceRawSymbolInfoCopy((raw_symbol_info*)heap, (raw_symbol_info*)src);
        var copied = (RefsOf().Sum(), *(long*)dst == *(long*)src, Enumerable.Range(32, 64).All(i => dst[i] == i));
        DestroyRawSymbolInfoInPlace((raw_symbol_info*)dst);
        DestroyRawSymbolInfoAndMaybeFree((raw_symbol_info*)heap, 1);
        var destructed = (RefsOf().Sum(), *(long*)dst);
        var block = (byte*)AllocateRawSymbolInfos(null, 2);
        var last = (byte*)MoveRawSymbolInfoRange((raw_symbol_info*)src, (raw_symbol_info*)(src + 96), (raw_symbol_info*)block, null, default, default);
        MoveRawSymbolInfoRange((raw_symbol_info*)src, (raw_symbol_info*)(src + 96), (raw_symbol_info*)last, null, default, default);
        var afterCopy = RefsOf().Sum();
        long* it = stackalloc long[2], end = stackalloc long[2];
        InitRawSymbolInfoVectorIterator((std.vv*)it, (raw_symbol_info*)block, (std._Container_base_aux*)Native.Slot());
        InitRawSymbolInfoVectorIterator((std.vv*)end, (raw_symbol_info*)(block + 192), (std._Container_base_aux*)Native.Slot());
        var seen = 0;
        for (; IsNotEqualRawSymbolInfoVectorIterator((std.vq*)it, (std.vq*)end); IncrementRawSymbolInfoVectorIterator((std.vv*)it), seen++) DestroyRawSymbolInfo(null, DereferenceRawSymbolInfoVectorIterator((std.vv*)it));
        var grown = (last - block, afterCopy, RefsOf().Sum(), seen);
        DeallocateRawSymbolInfos(null, (raw_symbol_info*)block, 2);
        Assert.Equal(((12, true, true), (4, 0L), (96L, 12, 4, 2)), (copied, destructed, grown));
    }
}
