using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using PowerLanguage.PLDataLoader.Native;
using PowerLanguage.PLDataLoader.Native.details;
using tsDateTime;
using Xunit;

public unsafe class NativeLoaderTests
{
    private const long Off = 599264352000000000, Day = 864000000000, Sec = 10000000;
    private const int EPointer = -2147467261, ENoInterface = -2147467262, EFail = -2147467259;

    private delegate void HostFn(IntPtr host);
    private delegate int DoubleField(IntPtr self, tagTSFIELDID id, double* value);
    private delegate int LongField(IntPtr self, tagTSFIELDID id, int* value);

    private sealed class Callback : PowerLanguage.ISymbolsStorageCallback
    {
    }

    private static _bstr_t* B(string s) => Module1.InitBstrFromString((_bstr_t*)Native.Slot(), s);

    private static int Refs(_bstr_t* b) => *(int*)(*(long*)b + 16);

    // A VC9 tree (head at 16, size at 24) whose nodes form a right-leaning chain in key order.
    private static void Chain(long* map, long head, int nil, params long[] nodes)
    {
        var h = (long*)head;
        var last = nodes.Length - 1;
        h[0] = h[1] = last < 0 ? head : nodes[0];
        h[2] = last < 0 ? head : nodes[last];
        ((byte*)h)[nil - 1] = ((byte*)h)[nil] = 1;
        for (var i = 0; i <= last; i++)
        {
            var n = (long*)nodes[i];
            n[0] = head;
            n[1] = i == 0 ? head : nodes[i - 1];
            n[2] = i < last ? nodes[i + 1] : head;
            ((byte*)n)[nil - 1] = 1;
            ((byte*)n)[nil] = 0;
        }
        map[2] = head;
        map[3] = nodes.Length;
    }

    // CSymbolStorageImpl: the record vector at 0, ExchangeMap at 40 (ids 1.. in order), vs at 72, vu at 104.
    private static long* Storage(_bstr_t** names)
    {
        var s = (long*)Native.Zeroed(136);
        var nodes = new List<long>();
        for (var i = 0; names[i] != null; i++)
        {
            var n = (long*)Module1.AllocateExchangeMapNodes(null, 1);
            *(int*)(n + 3) = i + 1;
            Module1.InitBstrFromCopy((_bstr_t*)(n + 4), names[i]);
            nodes.Add((long)n);
        }
        Chain(s + 5, (long)Module1.AllocateExchangeMapNodes(null, 1), 41, nodes.ToArray());
        Chain(s + 9, (long)Module1.iqi(1, 0), 33);
        Chain(s + 13, (long)Module1.iqm(1, 0), 57);
        return s;
    }

    [Fact]
    public void DataFeedRuleLoadsAllButThreeNamedFeedsFromTheServer()
    {
        var feeds = new[] { "Free Quotes", "ASCII Mapping", "Quik", "quik", "Quik ", null, "eSignal" };
        var load = feeds.Select(f => Module1.MustLoadFromServer(new PowerLanguage.InstrumentDataRequest { DataFeed = f }));
        Assert.Equal(new[] { false, false, false, true, true, true, true }, load.ToArray());
    }

    [Fact]
    public void ResolutionMappingIsAPlainCast()
    {
        var values = new[] { 0, 7, -1, 1000 };
        Assert.Equal(values, values.Select(v => (int)Module1.ConvertToTsResolution((PowerLanguage.EResolution)v)).ToArray());
    }

    [Fact]
    public void SymbolStorageFindsTheExchangeElseRetriesUnderUndefAndDestroysEverything()
    {
        var keep = (_bstr_t**)Native.Zeroed(32);
        keep[0] = B("NYSE");
        keep[1] = B("UNDEF");
        keep[2] = B("CME");
        var s = Storage(keep);
        var rec = (long*)Module1.AllocateRawSymbolInfos(null, 1);
        for (var i = 0; i < 12; i++)
        {
            rec[i] = 0;
        }
        for (var i = 0; i < 4; i++)
        {
            Module1.InitBstrFromCopy((_bstr_t*)(rec + i), keep[0]);
        }
        s[2] = (long)rec;
        s[3] = s[4] = (long)(rec + 12);
        var only = (_bstr_t**)Native.Zeroed(16);
        only[0] = keep[0];
        var t = Storage(only);
        var cs = new CSymbolStorageImpl*[] { (CSymbolStorageImpl*)s, (CSymbolStorageImpl*)t };
        Assert.Equal((1, 3, 2, 2, 1, 0), (Module1.FindExchangeIdWithUndefFallback(cs[0], "NYSE"), Module1.FindExchangeIdWithUndefFallback(cs[0], "CME"), Module1.FindExchangeIdWithUndefFallback(cs[0], "cme"),
            Module1.FindExchangeIdWithUndefFallback(cs[0], "LSE"), Module1.FindExchangeIdWithUndefFallback(cs[1], "NYSE"), Module1.FindExchangeIdWithUndefFallback(cs[1], "LSE")));
        Assert.Equal(7, Refs(keep[0]));
        Module1.DestroySymbolStorage(cs[0]);
        Module1.DestroySymbolStorage(cs[1]);
        Assert.Equal(new long[] { 1, 1, 1, 0, 0, 0, 0, 0 }, new long[] { Refs(keep[0]), Refs(keep[1]), Refs(keep[2]), s[2], s[7], s[11], s[15], t[7] });
    }

    [Fact]
    public void HandlerReleasesItsCountsAndBitZeroFreesTheMemory()
    {
        var pi = (int*)Native.Zeroed(16);
        pi[2] = pi[3] = 9;
        long* Obj()
        {
            var p = (long*)Marshal.AllocHGlobal(1000);
            p[0] = 0;
            p[1] = (long)pi;
            return p;
        }
        // A block just freed is the next one of its size handed out on this thread (glibc's cache).
        bool Freed(long* p) => Marshal.AllocHGlobal(1000) == (IntPtr)p;
        long* a = Obj(), b = Obj(), h = Obj(), g = Obj(), pe = (long*)Native.Zeroed(16), ppx = Obj();
        Module1.DestroyRequestHandlerSharedPtrAndMaybeFree((boost.RequestHandlerSharedPtr*)a, 0);
        var aFreed = Freed(a);
        Module1.DestroyRequestHandlerSharedPtrAndMaybeFree((boost.RequestHandlerSharedPtr*)b, 1);
        var bFreed = Freed(b);
        Module1.CheckedDeleteRequestHandler(null);
        Module1.DestroyRequestHandlerAndMaybeFree((CRequestHandlerImpl*)h, 0);
        var hFreed = Freed(h);
        Module1.CheckedDeleteRequestHandler((CRequestHandlerImpl*)g);
        var gFreed = Freed(g);
        Assert.Equal((false, true, false, true, 7, 7), (aFreed, bFreed, hFreed, gFreed, pi[2], pi[3]));
        ppx[0] = (long)h;
        Module1.EnableSharedFromThisForRequestHandler((boost.RequestHandlerSharedPtr*)ppx, (CRequestHandlerImpl*)h, null);
        Module1.EnableSharedFromThisForRequestHandler((boost.RequestHandlerSharedPtr*)ppx, (CRequestHandlerImpl*)h, (boost.RequestHandlerSharedFromThis*)pe);
        Assert.Equal(((long)h, (long)pi, 8), (pe[0], pe[1], pi[3]));
    }

    [Fact]
    public void BoundHostMemberRunsOnTheStoredHost()
    {
        long seen = 0;
        var f = Native.Slot((long)Native.Fn(new HostFn(p => seen = (long)p)));
        var host = (CDataLoaderHost*)Native.Zeroed(8);
        boost._bi.mb value;
        Module1.InitBoundHostValue(&value, &host);
        var bound = (boost._bi.np*)Native.Slot();
        Module1.InitBoundHostList(bound, value);
        Module1.CallHostMemberFunctionOnBoundHost(bound, default(boost._bi.me), (boost._mfi.mc*)f, null, 0);
        Assert.Equal((long)host, seen);
    }

    [Fact]
    public void RequestInfoAndSinksAnswerOnlyTheirComMaps()
    {
        var o = new FakeCom();
        int Qi(Func<IntPtr, IntPtr, IntPtr, int> qi, _GUID* iid)
        {
            var q = (void*)1;
            var hr = qi(o.Pointer, (IntPtr)iid, (IntPtr)(&q));
            return hr < 0 ? (q == null ? hr : 1) : ((IntPtr)q == o.Pointer ? hr : 2);
        }
        Func<IntPtr, IntPtr, IntPtr, int> info = (p, i, v) => Module1.QueryRequestInfoWrapperInterface((CRequestInfoWrapper*)p, (_GUID*)i, (void**)v),
            sink = (p, i, v) => Module1.QueryInterfaceOfSink((sink*)p, (_GUID*)i, (void**)v),
            sessions = (p, i, v) => Module1.QuerySessionsSinkInterface((sessions_sink*)p, (_GUID*)i, (void**)v);
        var requestInfo = (_GUID*)*(long*)Module1.GetRequestInfoComMap();
        Assert.Equal(new[] { 0, 0, ENoInterface, 0, 0, ENoInterface, 0, ENoInterface }, new[]
        {
            Qi(info, requestInfo), Qi(info, Module1.GetUuidOfUnknown()), Qi(info, Module1.GetUuidOfDispatch()), Qi(sink, Module1.GetUuidOfStorageNotify()), Qi(sink, Module1.GetUuidOfDispatch()),
            Qi(sink, Module1.GetUuidOfField()), Qi(sessions, Module1.GetUuidOfDispatch()), Qi(sessions, Module1.GetUuidOfStorageNotify()),
        });
        Assert.Equal(6, o.Refs);
        char* d = (char*)7;
        var wrapper = (CRequestInfoWrapper*)o.Pointer;
        Assert.Equal((-2147467263, -2147467263, 7L), (Module1.GetRequestInfoWrapperDescription(wrapper, &d), Module1.PutRequestInfoWrapperDescription(wrapper, (char*)Marshal.StringToBSTR("x")), (long)d));
        uint n = 0;
        var ti = (ITypeInfo*)5;
        Assert.Equal((EPointer, 0, 1u), (Module1.GetDispatchTypeInfoCount(null, null), Module1.GetDispatchTypeInfoCount(null, &n), n));
        Assert.Equal((-2147352565, 5L), (Module1.GetTypeInfoFromHolder((ATL.CComTypeInfoHolder*)Native.Zeroed(32), 1, 0, &ti), (long)ti));
    }

    [Fact]
    public void SessionsMapFindsTheLowerBoundWalksInOrderAndReleasesOnDestroy()
    {
        var sinkObj = new FakeCom();
        var keys = new[] { B("A"), B("C"), B("E") };
        var map = (long*)Native.Zeroed(32);
        var nodes = new long[3];
        for (var i = 0; i < 3; i++)
        {
            var n = (long*)Native.Zeroed(48);
            Module1.InitBstrFromCopy((_bstr_t*)(n + 3), keys[i]);
            Module1.InitSessionsSinkIntrusivePtr((boost.SessionsSinkIntrusivePtr*)(n + 4), (sessions_sink*)sinkObj.Pointer, true);
            nodes[i] = (long)n;
        }
        Chain(map, (long)Native.Zeroed(48), 41, nodes);
        var it = (std.SessionsMap.iterator*)Native.Zeroed(16);
        string Find(string k)
        {
            Module1.FindLowerBoundInSessionsMap((std.SessionsMap*)map, it, B(k));
            return ((long*)it)[1] == map[2] ? null : Module1.ConvertBstrToString(Module1.GetSessionsMapNodeKey(((std.mu._Node**)it)[1]));
        }
        Assert.Equal(new[] { "C", "C", null, "A" }, new[] { Find("C"), Find("B"), Find("F"), Find("A") });
        var walked = new List<string>();
        for (; ((long*)it)[1] != map[2] && walked.Count < 4; Module1.IncrementSessionsMapIterator(it))
        {
            walked.Add(Module1.ConvertBstrToString(Module1.GetSessionsMapValueKey(Module1.GetSessionsMapIteratorValuePtr(it))));
        }
        Assert.Equal("A C E", string.Join(" ", walked));
        bool Less(string x, string y) => Module1.IsSessionsMapKeyLess(null, B(x), B(y));
        Assert.Equal((true, false, false, true, 4), (Less("A", "B"), Less("B", "A"), Less("A", "A"), Less("A", "AB"), sinkObj.Refs));
        Module1.DestroySessionsMap((std.mf*)map);
        Assert.Equal((1, 0L, 1, 1, 1), (sinkObj.Refs, map[2], Refs(keys[0]), Refs(keys[1]), Refs(keys[2])));
    }

    [Fact]
    public void CallbackHandlesKeepTheirTargetUntilFreed()
    {
        var send = Native.Slot();
        PowerLanguage.PLDataLoader.SendDataDelegate first = () => { }, second = () => { };
        Module1.AllocateSendDataDelegateHandle((SendDataDelegateHandle*)send, first);
        var handle = *send;
        var before = GCHandle.FromIntPtr((IntPtr)handle).Target;
        Module1.SetSendDataDelegateHandleTarget((SendDataDelegateHandle*)send, second);
        Assert.Equal((handle, (object)first, (object)second), (*send, before, GCHandle.FromIntPtr((IntPtr)handle).Target));
        Module1.FreeSendDataDelegateHandle((SendDataDelegateHandle*)send);
        var callbacks = (IntPtr)Native.Slot();
        var cb = new Callback();
        Module1.AllocateSymbolsStorageCallbackHandle((SymbolsStorageCallbackHandle*)callbacks);
        Module1.SetSymbolsStorageCallbackTarget((SymbolsStorageCallbackHandle*)callbacks, cb);
        Assert.Same(cb, Module1.GetSymbolsStorageCallbackTarget((SymbolsStorageCallbackHandle*)callbacks));
        Module1.FreeSymbolsStorageCallbackHandle((SymbolsStorageCallbackHandle*)callbacks);
        Assert.Equal((0L, 0L), (*send, *(long*)callbacks));
        Assert.Throws<InvalidOperationException>(() => Module1.FreeSymbolsStorageCallbackHandle((SymbolsStorageCallbackHandle*)callbacks));
    }

    [Fact]
    public void PageBuffersAreZeroFilledAndReleasedWhole()
    {
        var bars = (PowerLanguage.PLDataLoader.n.BarPage*)Native.Slot();
        var volumes = (PowerLanguage.PLDataLoader.n.PriceVolumePage*)Native.Slot();
        bool Zero(byte* p, int size)
        {
            for (var i = 0; i < size; i++)
            {
                if (p[i] != 0)
                {
                    return false;
                }
                p[i] = 0xFF;
            }
            return true;
        }
        bool Filled()
        {
            Module1.AllocateBarPage(bars, 5);
            Module1.AllocatePriceVolumePage(volumes, 7);
            return Zero((byte*)Module1.GetBarPageRecords(bars), 5 * 92) & Zero((byte*)Module1.GetPriceVolumePageRecords(volumes), 7 * 24);
        }
        var filled = Filled();
        Module1.FreeBarPage(bars);
        Module1.FreePriceVolumePage(volumes);
        filled &= Filled();
        Module1.SetLastError(0);
        Module1.FreeBarPage(bars);
        Module1.FreePriceVolumePage(volumes);
        var released = Module1.GetLastError();
        Module1.FreeBarPage(bars);
        Assert.Equal((true, 0u, 87u), (filled, released, Module1.GetLastError()));
    }

    [Fact]
    public void TableFieldsComeFromTheTableAndFailuresAreRaised()
    {
        FakeCom.CountFn none = p => 0;
        var table = new FakeCom(none, none, none, none,
            new DoubleField((p, id, v) => { *v = (int)id * 1.5; return (int)id == 9 ? EFail : 0; }),
            new LongField((p, id, v) => { *v = (int)id + 100; return (int)id == 9 ? -2147024809 : 0; }));
        var held = (IntPtr)Native.Slot(table.Address);
        var empty = (IntPtr)Native.Slot();
        Assert.Equal((4.5, 103), (Module1.GetFieldAsDouble((TablePtr*)held, (tagTSFIELDID)3), Module1.GetFieldAsLong((TablePtr*)held, (tagTSFIELDID)3)));
        int Raised(Action call) => Assert.Throws<COMException>(call).ErrorCode;
        Assert.Equal((EFail, -2147024809, EPointer), (Raised(() => Module1.GetFieldAsDouble((TablePtr*)held, (tagTSFIELDID)9)),
            Raised(() => Module1.GetFieldAsLong((TablePtr*)held, (tagTSFIELDID)9)), Raised(() => Module1.GetFieldAsDouble((TablePtr*)empty, 0))));
    }

    [Fact]
    public void DayNumberAndSecondOfDaySetTheTicks()
    {
        long t1 = Off + Day * 3 / 2, t2 = Off - Day / 2, t3 = Off + Day / 2, neg = -Day / 4;
        Assert.Equal((1, 1, 0, Day / 2, -Day / 4), (Module1.GetDateTimeDayNumber((SDateTime*)&t1), Module1.GetDateTimeDay((SDateTime*)&t1), Module1.GetDateTimeDayNumber((SDateTime*)&t2),
            Module1.GetDateTimeTicksOfDay(null, &t3), Module1.GetDateTimeTicksOfDay(null, &neg)));
        Module1.SetDateTimeDayNumber((SDateTime*)&t3, 1);
        long Seconds(int s)
        {
            var t = Off + Day + 7 * 3600 * Sec;
            Module1.SetDateTimeTimeOfDay((SDateTime*)&t, &s);
            return t;
        }
        Assert.Equal(new[] { Off + Day * 3 / 2, Off + Day + 3600 * Sec, Off + 2 * Day, Off + Day - Sec },
            new[] { t3, Seconds(3600), Seconds(86400), Seconds(-1) });
    }

    [Fact]
    public void CalendarDatesBuildTicksAndDayNumbers()
    {
        var t = Off + Day / 4;
        Module1.SetDateTimeYearMonthDay((SDateTime*)&t, 2024, 1, 1);
        var u = Off;
        Module1.SetDateTimeFromParts((SDateTime*)&u, 2023, 12, 31, 13, 14, 15, 16);
        int Days(short y, short m, short d)
        {
            var date = stackalloc short[] { y, m, d };
            var n = -1;
            return Module1.GetDayNumberOfDate((TDate*)date, &n) ? n : -n;
        }
        Assert.Equal((new DateTime(2024, 1, 1, 6, 0, 0).Ticks, new DateTime(2023, 12, 31, 13, 14, 15, 16).Ticks, 45292, 1),
            (t, u, Days(2024, 1, 1), Days(2023, 2, 29)));
    }

    [Fact]
    public void CalendarChecksAreInclusive()
    {
        bool[] Checks(int x)
        {
            short s = (short)x;
            int lo = 1, hi = 12;
            return new[] { Module1.IsShortWithinMonthRange(&s, (EMonth*)&lo, (EMonth*)&hi), Module1.IsShortWithinIntRange(&s, &lo, &hi), Module1.IsIntWithinMonthRange(&x, (EMonth*)&lo, (EMonth*)&hi), Module1.IsIntWithinRange(&x, &lo, &hi) };
        }
        Assert.Equal(new[] { false, true, true, false }, new[] { 0, 1, 12, 13 }.Select(x => Checks(x).Distinct().Single()).ToArray());
        Assert.Equal(new[] { false, true, true, false }, new[] { 1900, 2000, 2024, 2023 }.Select(Module1.IsGregorianLeapYear).ToArray());
        bool In(long v, long from, long to) => Module1.IsDateTimeInRange((SDateTime*)&v, (SDateTime*)&from, (SDateTime*)&to);
        Assert.Equal(new[] { false, true, true, true, false }, new[] { Off - 1, Off, Off + 1, Off + Day, Off + Day + 1 }.Select(v => In(v, Off, Off + Day)).ToArray());
    }

    [Fact]
    public void OleDatesBecomeTicksAndDateTimes()
    {
        long Ticks(double d)
        {
            long r;
            Module1.InitNanoDateTimeFromOleDate((ts.SNanoDT*)&r, &d);
            return r;
        }
        Assert.Equal(new[] { 599265648000000000, Off - 863999999900, Off + 100, Off, new DateTime(2024, 1, 1, 12, 0, 0).Ticks },
            new[] { 1.5, -1.0, 1e-10, 5e-11, 45292.5 }.Select(Ticks).ToArray());
        Assert.Equal(new[] { new DateTime(1899, 12, 30), new DateTime(1900, 1, 1), new DateTime(2024, 1, 1) }, new[] { 0, 2, 45292 }.Select(Module1.ConvertDayNumberToDateTime).ToArray());
    }
}
