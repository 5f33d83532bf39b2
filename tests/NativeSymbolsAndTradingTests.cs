using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;

public unsafe class NativeSymbolsAndTradingTests
{
    private const int EPointer = -2147467261, ENoInterface = -2147467262, EFail = -2147467259;
    private delegate int IoFn(IntPtr self, void* pv, uint cb, uint* done);
    private delegate void CountedFn(IntPtr self);

    private static int HResult(Action a) => Assert.Throws<COMException>(a).ErrorCode;

    private static long At(void* p, int offset = 0) => *(long*)((byte*)p + offset);

    private static _bstr_t* B(string s) => Module1.InitBstrFromString((_bstr_t*)Native.Slot(), s);

    private static string Text(void* b) => new string(Module1.GetBstrChars((_bstr_t*)b));

    private static int Refs(void* b) => *(int*)(At(b) + 16);

    // An archive whose Write (slot 4) appends to bytes and whose Read (slot 3) hands them back in order.
    private static void* Archive(List<byte> bytes)
    {
        var read = 0;
        return (void*)new FakeCom(
            new IoFn((s, pv, cb, done) =>
            {
                for (*done = 0; *done < cb && read < bytes.Count;) ((byte*)pv)[(*done)++] = bytes[read++];
                return 0;
            }),
            new IoFn((s, pv, cb, done) =>
            {
                for (*done = 0; *done < cb;) bytes.Add(((byte*)pv)[(*done)++]);
                return 0;
            })).Pointer;
    }

    private static ForexBoard.CFXTSymbolList.TSymbolInfo* Info(byte* v, int i) => (ForexBoard.CFXTSymbolList.TSymbolInfo*)(v + 16 * i);

    private static void Link(byte* n, byte* left, byte* parent, byte* right)
    {
        ((byte**)n)[0] = left;
        ((byte**)n)[1] = parent;
        ((byte**)n)[2] = right;
    }

    // A VC9 _Tree (head at 16, size at 24) of three nodes in key order; _Isnil at nil, _Color before it.
    private static byte* Tree(int size, int nil, Action<IntPtr, int> value)
    {
        var tree = Native.Zeroed(32);
        var h = Native.Zeroed(size);
        var n = new[] { Native.Zeroed(size), Native.Zeroed(size), Native.Zeroed(size) };
        for (var i = 0; i < 3; i++)
        {
            value((IntPtr)n[i], i);
            Link(n[i], h, n[1], h);
        }
        Link(n[1], n[0], h, n[2]);
        Link(h, n[0], n[1], n[2]);
        h[nil] = h[nil - 1] = n[1][nil - 1] = 1;
        *(byte**)(tree + 16) = h;
        *(long*)(tree + 24) = 3;
        return tree;
    }

    [Fact]
    public void ComPointerHoldersCountReferencesAndRaiseOnEmptySlots()
    {
        var a = new FakeCom();
        var b = new FakeCom();
        var slot = (ComPointer*)Native.Slot();
        Assert.Equal(new[] { EPointer, EPointer, EFail, EFail }, new[]
        {
            HResult(() => Module1.GetSymbolPointer(slot)), HResult(() => Module1.IsComPointerNull(slot, 1)),
            HResult(() => Module1.GetSymbolListPointer((ATL.SymbolListBase*)slot)), HResult(() => Module1.GetCollectionInterface((ATL.AtlCollectionBase*)slot)),
        });
        Module1.AssignComPointer(slot, (ComPointer*)Native.Slot(a.Address));
        Assert.Equal((a.Address, 2, false), (At(slot), a.Refs, Module1.IsComPointerNull(slot, 0)));
        Module1.AssignSymbolInterface(slot, (ForexBoard.IFXTSymbol*)b.Pointer);
        Assert.Equal((b.Address, 1, 1), ((long)Module1.GetSymbolPointer(slot), a.Refs, b.Refs));
        Assert.Equal(EPointer, HResult(() => Module1.DetachComPointerChecked(slot, 1)));
        Assert.Equal(b.Address, At(slot));
        Assert.True(slot == Module1.DetachComPointerChecked(slot, 0));
        Assert.Equal((0L, 0), (At(slot), b.Refs));
    }

    [Fact]
    public void QueryConstructorsZeroTheSlotTolerateNoInterfaceAndRaiseOtherFailures()
    {
        var persist = new FakeCom();
        persist.Answers.Add(Native.Iid(Module1.NewPersistGuid()));
        var stale = new FakeCom();
        var slot = (PersistPointer*)Native.Slot(stale.Address);
        Module1.AttachPersist(slot, (IUnknown*)persist.Pointer);
        Assert.Equal((persist.Address, 2, 1), (At(slot), persist.Refs, stale.Refs));
        var plain = new FakeCom();
        Module1.AttachPersist(slot, (IUnknown*)plain.Pointer);
        Assert.Equal((0L, 1), (At(slot), plain.Refs));
        var failing = new FakeCom();
        (*(IntPtr**)failing.Pointer)[0] = Native.Fn(new FakeCom.QueryFn((s, iid, ppv) => -2147024882));
        Assert.Equal(-2147024882, HResult(() => Module1.AttachPersist(slot, (IUnknown*)failing.Pointer)));
        var i4 = Native.Zeroed(24);
        *i4 = 3;
        Assert.Equal(-2147352571, HResult(() => Module1.SetVariantValue((TradingProfileHolder*)Native.Slot(), (_variant_t*)i4)));
    }

    [Fact]
    public void QueryInterfaceOrCreateMakesASymbolListOrQueriesTheObject()
    {
        var list = *(_GUID**)Module1.GetSymbolListComMap();
        void* pv, other;
        Assert.Equal((ENoInterface, 0L), (Module1.QueryInterfaceOrCreate(null, Module1.NewGuid(), &other), (long)other));
        Assert.Equal(0, Module1.QueryInterfaceOrCreate(null, list, &pv));
        Assert.Equal((1, 0, 2), (*(int*)((byte*)pv + 8), Module1.QueryInterfaceOrCreate(pv, Module1.GetIUnknownGuid(), &other), *(int*)((byte*)pv + 8)));
        Assert.Equal((ENoInterface, 0L), (Module1.QueryInterfaceOrCreate(pv, Module1.NewGuid(), &other), (long)other));
        var fake = new FakeCom();
        Assert.Equal((0, fake.Address, 2), (Module1.QueryInterfaceOrCreate((void*)fake.Pointer, Module1.GetIUnknownGuid(), &other), (long)other, fake.Refs));
    }

    [Fact]
    public void SymbolListOrdersSortsFindsAndCopiesSymbolInfos()
    {
        var pos = new[] { 3, int.MinValue, 7, 0, -5 };
        var v = Native.Zeroed(16 * pos.Length);
        for (var i = 0; i < pos.Length; i++)
        {
            *(int*)(v + 16 * i) = pos[i];
            Module1.InitBstrFromString((_bstr_t*)(v + 16 * i + 8), "S" + pos[i]);
        }
        Assert.Equal(new[] { true, false, false, true }, new[]
        {
            Module1.CompareSymbolInfoLess(null, Info(v, 1), Info(v, 0)), Module1.CompareSymbolInfoLess(null, Info(v, 0), Info(v, 1)),
            Module1.CompareSymbolInfoLess(null, Info(v, 0), Info(v, 0)), Module1.CompareSymbolInfoLess(null, Info(v, 4), Info(v, 3)),
        });
        Module1.SortSymbolInfos(Info(v, 0), Info(v, pos.Length), default);
        Assert.Equal(new[] { int.MinValue, -5, 0, 3, 7 }.Select(p => p + "S" + p),
            Enumerable.Range(0, pos.Length).Select(i => *(int*)(v + 16 * i) + Text(v + 16 * i + 8)));
        var finder = (ForexBoard.SymbolFinder*)Native.Slot();
        Module1.InitSymbolFinder(finder, (_bstr_t*)(v + 8));
        var entry = Native.Zeroed(40);
        Module1.InitBstrFromString((_bstr_t*)entry, "S" + int.MinValue);
        *(long*)(entry + 32) = 42;
        var copy = Native.Zeroed(40);
        Module1.ConstructSymbolInfoEntry((ForexBoard.SymbolInfo*)copy, (ForexBoard.SymbolInfo*)entry);
        Assert.Equal((true, false, 42L, 2, 2), (Module1.SymbolFinderMatches(finder, (ForexBoard.SymbolInfo*)copy),
            Module1.SymbolFinderMatches(finder, (ForexBoard.SymbolInfo*)(v + 24)), At(copy, 32), Refs(entry), Refs(v + 8)));
        var byInfo = Native.Zeroed(16);
        Module1.InitFinderByInfo((ForexBoard.CFXTSymbolList.SymbolFinderByInfo*)byInfo, Info(v, 4));
        Assert.Equal((7, "S7", 2), (*(int*)byInfo, Text(byInfo + 8), Refs(v + 72)));
        Module1.DisposeFinderByInfo((ForexBoard.CFXTSymbolList.SymbolFinderByInfo*)byInfo);
        var moved = Native.Zeroed(32);
        Assert.True(Info(moved, 2) == Module1.MoveSymbolInfos(Info(v, 3), Info(v, 5), Info(moved, 0), null, default, default));
        Assert.Equal((3, "S3", 7, "S7", 2, 2), (*(int*)moved, Text(moved + 8), *(int*)(moved + 16), Text(moved + 24), Refs(v + 56), Refs(v + 72)));
        Module1.ReleaseSymbolInfo(Info(moved, 0));
        var it = (std.SymbolInfoVector*)Native.Zeroed(16);
        Module1.AssignSymbolInfoVector(it, Info(v, 0), (std._Container_base_aux*)Native.Zeroed(40));
        var first = Module1.GetSymbolInfoValue(it);
        Module1.ClearSymbolInfoVector(it);
        Assert.Equal((1, (long)v, (long)v + 16), (Refs(v + 56), (long)first, (long)Module1.GetSymbolInfoValue(it)));
    }

    [Fact]
    public void ArchivesKeepSymbolInfoSetsPropertiesAndRectsThroughSaveAndLoad()
    {
        var bytes = new List<byte>();
        var info = Native.Zeroed(16);
        *(int*)info = -7;
        Module1.InitBstrFromString((_bstr_t*)(info + 8), "EURUSD");
        Module1.SaveSymbolInfo((ForexBoard.CFXTSymbolList.TSymbolInfo*)info, (mcstg_helpers.CMCStgSaveArhive*)Archive(bytes));
        var loaded = Native.Zeroed(16);
        Module1.LoadSymbolInfo((ForexBoard.CFXTSymbolList.TSymbolInfo*)loaded, (mcstg_helpers.CMCStgLoadArhive*)Archive(bytes));
        Assert.Equal((-7, "EURUSD"), (*(int*)loaded, Text(loaded + 8)));

        var vector = Native.Zeroed(40);
        *(byte**)(vector + 16) = loaded = Native.Zeroed(32);
        *(byte**)(vector + 24) = *(byte**)(vector + 32) = loaded + 32;
        *(int*)(loaded + 16) = 3;
        Module1.CopyConstructBstr((_bstr_t*)(loaded + 8), (_bstr_t*)(info + 8));
        Module1.InitBstrFromString((_bstr_t*)(loaded + 24), "GBPJPY");
        bytes.Clear();
        Module1.SaveNm((std.ForeachNm*)vector, (mcstg_helpers.CMCStgSaveArhive*)Archive(bytes));
        var back = Native.Zeroed(40);
        Module1.LoadNm((std.ForeachNm*)back, (mcstg_helpers.CMCStgLoadArhive*)Archive(bytes));
        var items = *(byte**)(back + 16);
        Assert.Equal((32L, 0, "EURUSD", 3, "GBPJPY"),
            (At(back, 24) - (long)items, *(int*)items, Text(items + 8), *(int*)(items + 16), Text(items + 24)));

        var names = new[] { "AUD", "EUR", "USD" };
        var set = Tree(40, 33, (n, i) => Module1.InitBstrFromString((_bstr_t*)((byte*)n + 24), names[i]));
        var other = Tree(40, 33, (n, i) => Module1.InitBstrFromString((_bstr_t*)((byte*)n + 24), "X" + i));
        bytes.Clear();
        Module1.SaveNo((std.ForeachNo*)set, (mcstg_helpers.CMCStgSaveArhive*)Archive(bytes));
        Module1.LoadSg((std.StoredSymbolSet*)other, (mcstg_helpers.CMCStgLoadArhive*)Archive(bytes));
        var again = new List<byte>();
        Module1.SaveSg((std.StoredSymbolSet*)other, (mcstg_helpers.CMCStgSaveArhive*)Archive(again));
        Module1.LoadNo((std.ForeachNo*)other, (mcstg_helpers.CMCStgLoadArhive*)Archive(again));
        Assert.Equal((3L, true), (At(other, 24), bytes.SequenceEqual(again)));
        Assert.Equal(new[] { "AUD", "EUR", "USD" }, new[] { 0, 8, 16 }.Select(o => Text((byte*)At((byte*)At(other, 16), o) + 24)));

        bytes.Clear();
        uint width = 640, read = 0;
        var save = (mcstg_helpers.serialization.PropertySaveArchive*)Archive(bytes);
        var load = (mcstg_helpers.serialization.PropertyLoadArchive*)Archive(bytes);
        Assert.Equal((0, 0, 640u, EFail, -2147287010), (Module1.SaveProperty(save, &width, B("Width")), Module1.LoadProperty(load, &read, B("Width")),
            read, Module1.LoadProperty((mcstg_helpers.serialization.PropertyLoadArchive*)Archive(new List<byte>(bytes)), &read, B("Other")),
            Module1.LoadProperty(load, &read, B("Width"))));

        bytes.Clear();
        var rect = stackalloc int[] { 1, -2, 300, 400 };
        var rectBack = stackalloc int[4];
        Module1.SaveRectArchive((tagRECT*)rect, (mcstg_helpers.CMCStgSaveArhive*)Archive(bytes));
        Module1.LoadRectArchive((tagRECT*)rectBack, (mcstg_helpers.CMCStgLoadArhive*)Archive(bytes));
        Assert.Equal(new[] { 1, -2, 300, 400 }, new[] { rectBack[0], rectBack[1], rectBack[2], rectBack[3] });
    }

    [Fact]
    public void OrderRulesMapActionsAndKeepCategoryAndTimeInForceSetsInOrder()
    {
        Assert.Equal(new[] { ITS_TradingPluginAPI.MTPA_OrdrActn.Buy, ITS_TradingPluginAPI.MTPA_OrdrActn.Sell, default },
            new[] { 0, 1, 2 }.Select(t => Module1.MapOrderAction(null, (ForexBoard.eFXOrderType)t)).ToArray());
        var categories = new[] { 1, 2, 3 };
        var set = (std.akd*)Tree(48, 41, (n, i) => *(int*)((byte*)n + 24) = categories[i]);
        var it = (std.akd.iterator*)Native.Zeroed(16);
        var end = (std.akd.iterator*)Native.Zeroed(16);
        var seen = new List<int>();
        for (Module1.SetListIteratorValue(it, (std.aki*)set), Module1.EndOrderCategorySetRange(end, (std.aki*)set);
             Module1.IsNotEqualConst((std.akd.const_iterator*)it, (std.akd.const_iterator*)end); Module1.ResetListIterator(it))
            seen.Add(*(int*)Module1.GetAkqFromIterator(it));
        foreach (var key in new[] { 2, 0, 9 })
        {
            var k = (ITS_TradingPluginAPI.MTPA_OrdrCtgry)key;
            Module1.FindOrderCategoryByKey(set, it, &k);
            seen.Add(Module1.IsNotEqualConst((std.akd.const_iterator*)it, (std.akd.const_iterator*)end) ? *(int*)Module1.GetAkqFromIterator(it) : -1);
        }
        Assert.Equal(new[] { 1, 2, 3, 2, 1, -1 }, seen);

        var inForce = new[] { -5, 0, 7 };
        var tif = (std.ake*)Tree(48, 41, (n, i) => *(int*)((byte*)n + 24) = inForce[i]);
        var at = (std.ake.iterator*)Native.Zeroed(16);
        var last = (std.ake.iterator*)Native.Zeroed(16);
        seen.Clear();
        for (Module1.BeginTimeInForceSetRange(at, (std.akj*)tif), Module1.AssignKeyIteratorBack(last, (std.akj*)tif);
             Module1.IsNotEqualKeyConst((std.ake.const_iterator*)at, (std.ake.const_iterator*)last); Module1.ResetKeyIterator(at))
            seen.Add(*(int*)Module1.GetValueRef(at));
        foreach (var key in new[] { 0, -1, 8 })
        {
            var k = (ITS_TradingPluginAPI.MTPA_OrdrTimeInForce)key;
            Module1.InsertByKey(tif, at, &k);
            seen.Add(Module1.IsNotEqualKeyConst((std.ake.const_iterator*)at, (std.ake.const_iterator*)last) ? *(int*)Module1.GetValueRef(at) : -1);
        }
        Assert.Equal(new[] { -5, 0, 7, 0, 0, -1 }, seen);
    }

    [Fact]
    public void ProfilesMapFindsByNameAndBoundCallsKeepTheirData()
    {
        var names = new[] { "Alpha", "Beta", "Gamma" };
        var map = Tree(56, 49, (n, i) => Module1.InitBstrFromString((_bstr_t*)((byte*)n + 24), names[i]));
        var head = (byte*)At(map, 16);
        byte* beta = (byte*)At(head, 8), gamma = (byte*)At(head, 16);
        var it = (std.ady.iterator*)Native.Zeroed(16);
        var range = (long*)Native.Zeroed(32);
        Module1.InsertMapKey((std.ady*)map, (std.aew*)range, B("Delta"));
        Assert.Equal(((long)gamma, (long)gamma), (range[1], range[3]));
        Module1.InsertMapKey((std.ady*)map, (std.aew*)range, B("Beta"));
        Module1.FindMapIterator((std.ady*)map, it, B("Beta"));
        Assert.Equal(((long)beta, "Beta", "Beta", (long)beta, (long)gamma),
            (At(it, 8), Text(Module1.GetMapIteratorValue(it)), Text(Module1.GetMapKeyString((std.aet._Node*)beta)), range[1], range[3]));
        var empty = Module1.IsMapEmpty((std.ady*)map);
        *(long*)(map + 24) = 0;
        Assert.Equal((false, true), (empty, Module1.IsMapEmpty((std.ady*)map)));

        var calls = new List<int>();
        var vtbl = (IntPtr*)Native.Zeroed(24);
        vtbl[1] = Native.Fn(new CountedFn(s => calls.Add(1)));
        vtbl[2] = Native.Fn(new CountedFn(s => calls.Add(2)));
        var count = Native.Zeroed(16);
        *(IntPtr**)count = vtbl;
        *(long*)(count + 8) = 0x100000001;
        var key = B("Key");
        var node = Native.Zeroed(56);
        Module1.CopyConstructBstr((_bstr_t*)(node + 24), key);
        *(byte**)(node + 40) = count;
        var before = Refs(key);
        Module1.FreeMapNode((std.aet._Node*)node, 1);
        Assert.Equal((2, 1, "12"), (before, Refs(key), string.Concat(calls)));

        var profiles = (long)Native.Zeroed(8);
        var bound = Native.Slot();
        var args = Native.Slot();
        var inserter = (long*)Native.Zeroed(24);
        Module1.AssignBoundTradingProfiles((boost._bi.aed*)bound, (ForexBoard.CTradingProfiles**)&profiles);
        Module1.BindFunctionArguments((boost._bi.aff*)args, *(boost._bi.aed*)bound, default);
        Module1.InsertListElement((std.adx*)inserter, (std.aek*)map, *it);
        Assert.Equal((profiles, profiles, (long)map, At(it), (long)beta), (*bound, *args, inserter[0], inserter[1], inserter[2]));
    }
}
