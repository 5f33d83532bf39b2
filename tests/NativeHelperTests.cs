using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

public unsafe class NativeHelperTests
{
    private delegate int CheckedFn(uint a, uint b, uint* result);

    private sealed class Storage : PowerLanguage.ISymbolsStorage, IDisposable
    {
        public bool Disposed;
        public void Dispose() => Disposed = true;
    }

    private static long Ticks(tsDateTime.SDateTime* t) => *(long*)t;

    private static _bstr_t* B(string s)
    {
        var p = (_bstr_t*)Native.Slot();
        return s == null ? p : Module1.InitBstrFromString(p, s);
    }

    private static int Refs(_bstr_t* b) => *(int*)(*(long*)b + 16);

    private static ATL.CStringT* S(string s)
    {
        var p = (ATL.CStringT*)Native.Slot();
        fixed (char* c = s) Module1.AssignCharBuffer(p, c, s.Length, Module1.GetDefaultAtlStringManager());
        return p;
    }

    private static string Text(ATL.CStringT* p) => new string(*(char**)p);

    private static int HResult(Action a) => Assert.Throws<COMException>(a).ErrorCode;

    // A one-dimensional SAFEARRAY of two ints holding `locks` locks.
    private static tagSAFEARRAY* Array(int locks)
    {
        var a = Native.Zeroed(32);
        *(ushort*)a = 1;
        *(uint*)(a + 4) = 4;
        *(int*)(a + 8) = locks;
        *(byte**)(a + 16) = Native.Zeroed(8);
        *(uint*)(a + 24) = 2;
        return (tagSAFEARRAY*)a;
    }

    [Fact]
    public void ColourMathsConvertsBetweenRgbAndHslAndAdjusts()
    {
        Assert.Equal(new uint[] { 0xFF7F00, 0xFF7F55, 0xFF7FAA, 0x00FF00, 0x008000, 0, 0x799615 },
            System.Array.ConvertAll(new uint[] { 0x0000FF, 0x00FF00, 0xFF0000, 0xFFFFFF, 0x808080, 0, 0x6496C8 }, Module1.RgbToHsl));
        Assert.Equal(new uint[] { 0x0000FE, 0x7F7F7F, 0x6495C7 },
            System.Array.ConvertAll(new uint[] { 0xFF7F00, 0x007F00, 0x799615 }, Module1.HslToRgb));
        Assert.Equal(new byte[] { 127, 255, 127, 0, 0, 255 },
            System.Array.ConvertAll(new float[] { 30, 120, 210, 300, -60, 420 }, h => Module1.HueToChannel(0, 1, h)));
        Assert.Equal(new uint[] { 0xBFBFBF, 0, 0x7F7FFF, 0x969696 }, new[]
        {
            Module1.AdjustLightnessSaturation(0x808080, 50, 0), Module1.AdjustLightnessSaturation(0x808080, -100, 0),
            Module1.AdjustLightnessSaturation(0x0000FF, 50, 0), Module1.AdjustLightnessSaturation(0x6496C8, 0, -100),
        });
    }

    [Fact]
    public void CheckedArithmeticFailsOnOverflowAndLeavesResult()
    {
        var adds = new CheckedFn[] { Module1.AddUintChecked, Module1.AddUInt32Checked, Module1.AddUInt32WithOverflowCheck, Module1.AddUnsignedChecked };
        var muls = new CheckedFn[] { Module1.MultiplyUintChecked, Module1.MultiplyUInt32Checked, Module1.MultiplyUInt32WithOverflowCheck, Module1.MultiplyUnsignedChecked };
        (int, uint) Run(CheckedFn f, uint a, uint b)
        {
            uint r = 7;
            return (f(a, b, &r), r);
        }
        foreach (var add in adds)
            Assert.Equal(new[] { (-1, 7u), (0, 3u), (0, 0xFFFFFFFFu), (-1, 7u) },
                new[] { Run(add, 0xFFFFFFFF, 2), Run(add, 1, 2), Run(add, 0xFFFFFFFF, 0), Run(add, 0x80000000, 0x80000000) });
        foreach (var mul in muls)
            Assert.Equal(new[] { (-1, 7u), (0, 0xFFFFFFFFu), (0, 0u), (-1, 7u) },
                new[] { Run(mul, 65536, 65536), Run(mul, 65535, 65537), Run(mul, 0, 0xFFFFFFFF), Run(mul, 0xFFFFFFFF, 2) });
    }

    [Fact]
    public void DateTimeWorksOnTicksFromTheOleEpoch()
    {
        var t = (tsDateTime.SDateTime*)Native.Slot();
        Module1.SetDateAndTime(t, 45000, 3600);
        Assert.Equal((638144388000000000L, 45000, 3600, 45000 + 1 / 24.0, 0),
            (Ticks(t), Module1.GetDay(t), Module1.GetSecondOfDay(t), Module1.ToOleDate(t), Module1.GetMillisecond(t)));
        *(long*)t += 7000000;
        Module1.AddMilliseconds(t, 250);
        Assert.Equal((3600, 250), (Module1.GetSecondOfDay(t), Module1.GetMillisecond(t)));
        Module1.SetDayNumber(t, 45001);
        Assert.Equal((45001, 3600, 250), (Module1.GetDay(t), Module1.GetSecondOfDay(t), Module1.GetMillisecond(t)));
        Module1.SetSecondOfDay(t, 60);
        Assert.Equal((45001, 60, 0), (Module1.GetDay(t), Module1.GetSecondOfDay(t), Module1.GetMillisecond(t)));
        Module1.SetMaxValue(t);
        Assert.Equal((655753535990000000L, 65380, 86399), (Ticks(t), Module1.GetDay(t), Module1.GetSecondOfDay(t)));
        Assert.Equal(65380.99998842592, Module1.ToOleDate(t), 9);
        *(long*)t = 599264352000000000L - 432000000000L;
        Assert.Equal(0, Module1.GetDay(t));
    }

    [Fact]
    public void DayNumbersYearsAndRangesAreCheckedInclusively()
    {
        Assert.Equal(new[] { true, false, false, true, true, false },
            System.Array.ConvertAll(new[] { 0, 1, -2, 2, 65380, 65381 }, Module1.IsValidDayNumber));
        Assert.Equal(new[] { true, true, false, false },
            System.Array.ConvertAll(new[] { 2000, 2024, 1900, 2023 }, Module1.IsLeapYear));
        int x = 5, lo = 5, hi = 9, bad = 4;
        short sx = 9;
        ushort ux = 9;
        var jan = (tsDateTime.EMonth)1;
        var may = (tsDateTime.EMonth)5;
        var sep = (tsDateTime.EMonth)9;
        Assert.Equal(new[] { true, true, false, true, true, false, true, true },
            new[]
            {
                Module1.IsInIntRange(&x, &lo, &hi), Module1.IsInIntRange(&hi, &lo, &hi), Module1.IsInIntRange(&x, &lo, &bad),
                Module1.IsInShortRange(&sx, &lo, &hi), Module1.IsInUShortRange(&ux, &lo, &hi), Module1.IsInUShortRange(&ux, &lo, &bad),
                Module1.IsInMonthRange(&x, &jan, &may), Module1.IsInShortMonthRange(&sx, &may, &sep),
            });
    }

    [Fact]
    public void DateAlgorithmsMapDaysToDatesWeekdaysAndSystemTime()
    {
        Assert.Equal(new[] { 3, 6, 5, 0 }, System.Array.ConvertAll(new[] { 45000, 0, -1, 45004 }, d => (int)Module1.GetDayOfWeek(d)));
        var date = stackalloc short[3];
        int doy;
        Assert.True(Module1.DayNumberToDate(45000, (tsDateTime.TDate*)date, &doy));
        Assert.Equal((2023, 3, 15, 73), (date[0], date[1], date[2], doy));
        Assert.False(Module1.DayNumberToDate(1, (tsDateTime.TDate*)date, &doy));
        (bool, int) ToDay(short y, short m, short d)
        {
            short* v = stackalloc short[] { y, m, d };
            var days = -7;
            return (Module1.DateToDayNumber((tsDateTime.TDate*)v, &days), days);
        }
        Assert.Equal(new[] { (true, 45000), (true, 45351), (false, -7), (false, -7), (false, -7), (false, -7) }, new[]
        {
            ToDay(2023, 3, 15), ToDay(2024, 2, 29), ToDay(2023, 2, 29), ToDay(2023, 13, 1), ToDay(1899, 12, 31), ToDay(2079, 1, 1),
        });
        var t = (tsDateTime.SDateTime*)Native.Slot();
        var st = stackalloc ushort[] { 2023, 3, 0, 15, 1, 0, 0, 500 };
        Module1.SetDateAndTime(t, (_SYSTEMTIME*)st);
        Assert.Equal(638144388005000000L, Ticks(t));
        st[4] = 24;
        Module1.SetDateAndTime(t, (_SYSTEMTIME*)st);
        Assert.Equal(599266080000000000L, Ticks(t));
    }

    [Fact]
    public void CountersFlagsGcHandleSlotsAndCategories()
    {
        var n = (int*)Native.Slot();
        Assert.Equal((1u, 2u, 1u, 0u, 0xFFFFFFFFu), (Module1.AddRefCount((ATL.RefCounter*)n), Module1.AddRefCount((ATL.RefCounter*)n),
            Module1.ReleaseRefCount((ATL.RefCounter*)n), Module1.ReleaseRefCount((ATL.RefCounter*)n), Module1.ReleaseRefCount((ATL.RefCounter*)n)));
        var set = (byte*)Native.Slot(1);
        var zero = (byte*)Native.Slot();
        Module1.bgm = Module1.bgn = Module1.bgo = true;
        Module1.ClearFlagAIfZero((FlagHolderA*)set);
        Module1.ClearFlagDIfZero((FlagHolderD*)set);
        Module1.ClearFlagEIfZero((FlagHolderE*)set);
        Assert.Equal((true, true, true), (Module1.bgm, Module1.bgn, Module1.bgo));
        Module1.ClearFlagBIfZero((FlagHolderB*)zero);
        Assert.Equal((false, true, true), (Module1.bgm, Module1.bgn, Module1.bgo));
        Module1.ClearFlagCIfZero((FlagHolderC*)zero);
        Module1.ClearFlagFIfZero((FlagHolderF*)zero);
        Assert.Equal((false, false, false), (Module1.bgm, Module1.bgn, Module1.bgo));
        Module1.bgm = Module1.bgn = Module1.bgo = true;
        Module1.ClearFlagAIfZero((FlagHolderA*)zero);
        Module1.ClearFlagDIfZero((FlagHolderD*)zero);
        Module1.ClearFlagEIfZero((FlagHolderE*)zero);
        Assert.Equal((false, false, false), (Module1.bgm, Module1.bgn, Module1.bgo));

        var slot = (GcRootHandle*)Native.Slot();
        var storage = new Storage();
        Module1.AllocateGcHandle(slot);
        Assert.NotEqual(0L, *(long*)slot);
        Assert.Null(Module1.GetGcHandleTarget(slot));
        Module1.SetGcHandleTarget(slot, storage);
        GC.Collect();
        Assert.Same(storage, Module1.GetGcHandleTarget(slot));
        Module1.FreeGcHandle(slot);
        Assert.Equal(0L, *(long*)slot);

        Module1.DisposeIfDisposable(null, null);
        Module1.DisposeIfDisposable(null, new object());
        Module1.DisposeIfDisposable(null, storage);
        Assert.True(storage.Disposed);
        Assert.Equal(new[] { 9, 12 }, System.Array.FindAll(Enumerable.Range(-1, 30).ToArray(),
            c => Module1.IsCategoryRequired((ForexBoard.CDatabaseWrapper*)n, c)));
    }

    [Fact]
    public void BstrCompareCopyAndFree()
    {
        _bstr_t* nul = B(null), empty = B(""), abc = B("abc"), abc2 = B("abc"), abd = B("abd"), ab = B("ab");
        Assert.Equal(new[] { 0, 0, 0, 0, -1, 1, 0, -1, 1, -1 }, new[]
        {
            Module1.CompareBstr(nul, B(null)), Module1.CompareBstr(nul, empty), Module1.CompareBstr(empty, nul), Module1.CompareBstr(abc, abc),
            Module1.CompareBstr(nul, abc), Module1.CompareBstr(abc, nul), Module1.CompareBstr(abc, abc2),
            Math.Sign(Module1.CompareBstr(abc, abd)), Math.Sign(Module1.CompareBstr(abd, abc)), Math.Sign(Module1.CompareBstr(ab, abc)),
        });
        Assert.Equal(new[] { true, false, true, false, true, false, true, false }, new[]
        {
            Module1.IsEqualBstr(abc, abc2), Module1.IsEqualBstr(abc, abd), Module1.BstrEquals(abc, abc2), Module1.BstrEquals(abc, abd),
            Module1.IsLessThanBstr(abc, abd), Module1.IsLessThanBstr(abd, abc), Module1.IsGreaterThanBstr(abd, abc), Module1.IsGreaterThanBstr(abc, abc2),
        });
        _bstr_t* longA = B("ABCDEFGHIJz"), longB = B("abcdefghijA");
        Assert.Equal(new[] { true, false, false, false }, new[]
        {
            Module1.IsBstrLessThan(abc, B("ABD")), Module1.IsBstrLessThan(B("ABD"), abc), Module1.IsBstrLessThan(longA, longB), Module1.IsBstrLessThan(longB, longA),
        });
        Assert.True(Module1.GetBstrChars(nul) == null);
        Assert.Equal("abc", new string(Module1.GetBstrChars(abc)));

        _bstr_t* copy = B(null), copy2 = B(null);
        Module1.AssignBstr((ForexBoard.SymbolFinder*)copy, (ForexBoard.SymbolFinder*)abc);
        Module1.AssignBstr((ForexBoard.SymbolFinder*)copy2, (ForexBoard.SymbolFinder*)abc);
        Module1.AssignBstr((ForexBoard.SymbolFinder*)copy2, (ForexBoard.SymbolFinder*)copy2);
        Assert.Equal((*(long*)abc, *(long*)abc, 3), (*(long*)copy, *(long*)copy2, Refs(abc)));
        Module1.AssignBstr((ForexBoard.SymbolFinder*)copy, (ForexBoard.SymbolFinder*)abd);
        Assert.Equal((2, 2, "abd"), (Refs(abc), Refs(abd), new string(Module1.GetBstrChars(copy))));
        Module1.FreeBstrIfSet(copy2);
        Assert.Equal((0L, 1), (*(long*)copy2, Refs(abc)));
        Module1.FreeBstrIfSet(copy2);
        Module1.FreeBstr(copy);
        Assert.Equal((0L, 1, "abc"), (*(long*)copy, Refs(abd), new string(Module1.GetBstrChars(abc))));
    }

    [Fact]
    public void CStringFindTrimCompareAndTruncate()
    {
        fixed (char* dot = ".", none = ",;", space = " ", empty = "", x = "1.50", y = "1.5", z = "1.6")
        {
            var s = S("1.50  ");
            Assert.Equal((1, -1), (Module1.FindCharIndex(s, dot), Module1.FindCharIndex(s, none)));
            Module1.RemoveTargetChars(s, null);
            Module1.RemoveTargetChars(s, empty);
            Assert.Equal("1.50  ", Text(s));
            Module1.RemoveTargetChars(s, space);
            Assert.Equal(("1.50", 4), (Text(s), *(int*)(*(byte**)s - 16)));
            var t = S("  a b  ");
            Module1.TrimTargetChars(t, space);
            Assert.Equal("a b", Text(t));
            Assert.Equal(new[] { true, false, true, false }, new[]
            {
                Module1.IsEqualString(s, x), Module1.IsEqualString(s, y), Module1.IsEqualString(s, S("1.50")), Module1.IsEqualString(s, S("1.500")),
            });
            Assert.Equal((-1, 1), (Module1.CompareTextChecked(s, z), Module1.CompareTextChecked(s, y)));
            Assert.Equal(-2147467259, HResult(() => Module1.CompareTextChecked(s, null)));
            Module1.SetStringLength((ATL.CSimpleStringT*)s, 2);
            Assert.Equal("1.", Text(s));
        }
    }

    [Fact]
    public void CriticalSectionsReturnZeroAndGuardsExclude()
    {
        var cs = Native.Zeroed(48);
        for (var i = 0; i < 48; i++) cs[i] = 0xFF;
        Module1.ZeroCriticalSection((CComCriticalSection*)cs);
        Assert.Equal((0, 0xFF), (Enumerable.Range(0, 40).Sum(i => cs[i]), (int)cs[40]));
        var c = (CComCriticalSection*)cs;
        Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[]
        {
            Module1.InitCriticalSectionSafe(c), Module1.EnterCriticalSectionSafe(c), Module1.EnterCriticalSectionSafe(c),
            Module1.LeaveCriticalSectionSafe(c), Module1.LeaveCriticalSectionSafe(c),
        });
        var guard = (AutoLockHolder.Guard*)Native.Slot();
        Module1.AcquireCriticalSectionGuard(guard, (BugSlayerUtil.CComAutoCriticalSection*)c);
        Assert.Equal((long)c, *(long*)guard);
        var entered = false;
        var other = new Thread(() =>
        {
            Module1.EnterCriticalSectionSafe(c);
            entered = true;
            Module1.LeaveCriticalSectionSafe(c);
        }) { IsBackground = true };
        other.Start();
        Assert.False(other.Join(200));
        Assert.False(entered);
        Module1.ReleaseCriticalSectionGuard(guard);
        Assert.True(other.Join(5000));
        Assert.True(entered);
        Assert.Equal(0, Module1.DeleteCriticalSectionSafe(c));
    }

    [Fact]
    public void VariantsAndSafeArraysAreClearedUnlockedAndDestroyed()
    {
        var v = Native.Zeroed(24);
        *(ushort*)v = 0xFFFF;
        Module1.InitVariant((_variant_t*)v);
        Assert.Equal(0, *(ushort*)v);
        *(ushort*)v = 8;
        *(long*)(v + 8) = (long)Marshal.StringToBSTR("x");
        Module1.ClearVariant((_variant_t*)v);
        Assert.Equal(0, *(ushort*)v);
        Module1.ClearVariantChecked((_variant_t*)v);
        *(ushort*)v = 0x2003;
        *(tagSAFEARRAY**)(v + 8) = Array(1);
        Assert.Equal(unchecked((int)0x8002000D), HResult(() => Module1.ClearVariantChecked((_variant_t*)v)));

        var slot = (ATL.SafeArrayHolder*)Native.Slot();
        Assert.Equal(0, Module1.UnlockAndDestroySafeArray(slot));
        *(tagSAFEARRAY**)slot = Array(1);
        Assert.Equal((0, 0L), (Module1.UnlockAndDestroySafeArray(slot), *(long*)slot));
        var locked = Array(2);
        *(tagSAFEARRAY**)slot = locked;
        Assert.Equal((unchecked((int)0x8002000D), (long)locked, 1), (Module1.UnlockAndDestroySafeArray(slot), *(long*)slot, *(int*)((byte*)locked + 8)));
        Assert.Equal((0, 0L), (Module1.UnlockAndDestroySafeArray(slot), *(long*)slot));
        var unlocked = Array(0);
        *(tagSAFEARRAY**)slot = unlocked;
        Assert.Equal((unchecked((int)0x8000FFFF), (long)unlocked), (Module1.UnlockAndDestroySafeArray(slot), *(long*)slot));

        var held = (ATL.vm*)Native.Slot();
        var array = Array(1);
        *(tagSAFEARRAY**)held = array;
        Assert.Equal(((long)array, 0L, 0), ((long)Module1.DetachSafeArray(held), *(long*)held, *(int*)((byte*)array + 8)));
    }

    [Fact]
    public void GuidProvidersReturnStableInterfaceIds()
    {
        Func<IntPtr>[] providers =
        {
            () => (IntPtr)Module1.NewGuid(), () => (IntPtr)Module1.NewPersistGuid(), () => (IntPtr)Module1.CreateGuid(),
            () => (IntPtr)Module1.GetTradingProfileIid(), () => (IntPtr)Module1.GetEmptyGuid(), () => (IntPtr)Module1.GetGuidPointer(),
        };
        var first = providers.Select(p => Native.Iid((_GUID*)p())).ToArray();
        Assert.Equal(first, providers.Select(p => Native.Iid((_GUID*)p())).ToArray());
        Assert.Equal(6, first.Distinct().Count());
        Assert.DoesNotContain(Guid.Empty, first);
        Assert.Equal(new Guid("00000000-0000-0000-C000-000000000046"), first[4]);
    }
}
