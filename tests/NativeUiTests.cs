using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using ITS_TradingPluginAPI;
using Xunit;
using static Module1;

// The native module's GDI, window, control and dialog helpers and the containers, through Module1
// against the host stand-ins (user32 windows and their procedures, gdi32 DCs and OpaqueFills).
public unsafe class NativeUiTests
{
    delegate int Pwm(IntPtr pThis, IntPtr hWnd, uint uMsg, UIntPtr wParam, IntPtr lParam, long* lResult, uint id);
    delegate int Io(IntPtr self, void* pv, uint cb, uint* pcb);
    delegate void Step(byte* it);
    delegate bool Ne(byte* a, byte* b);

    static byte* Blk(int n) => Native.Zeroed(n);

    static byte* Hold(void* v) => (byte*)Native.Slot((long)v);

    static byte* Obj(HWND__* h)
    {
        var p = Blk(120);
        *(HWND__**)(p + 8) = h;
        return p;
    }

    static char* Str(string s)
    {
        var p = (char*)Blk(2 * s.Length + 2);
        for (int i = 0; i < s.Length; i++) p[i] = s[i];
        return p;
    }

    static HWND__* Win(string text = "", uint style = 0, HWND__* parent = null, int id = 0) =>
        (HWND__*)HostAdd(new HostWindow { Parent = (long)parent, Text = text, X = 1, Y = 2, Cx = 30, Cy = 40, Longs = { [-16] = (int)style, [-12] = id } });

    static byte* Held(object o) => Hold((void*)HostAdd(o));

    // A window procedure that answers as the control's own would.
    static HWND__* Proc(HWND__* h, Func<uint, ulong, long, long> reply)
    {
        SetWindowLongPtrW(h, -4, (long)Native.Fn(new HostWndProc((w, m, wp, lp) => (IntPtr)reply(m, (ulong)wp, (long)lp))));
        return h;
    }

    // The trees no member of the module builds, laid out as VC9's _Tree (aux @0, head @16, size @24;
    // node links 0/8/16, key @24, colour at nil-1), keys placed by unsigned order.
    static byte* Tree(int size, int nil, params uint[] keys)
    {
        byte* t = Blk(32), head = Blk(size);
        var hl = (byte**)head;
        *(long*)t = (long)Blk(8);
        *(byte**)(t + 16) = hl[0] = hl[1] = hl[2] = head;
        head[nil - 1] = head[nil] = 1;
        foreach (var k in keys)
        {
            byte* n = Blk(size), p = hl[1], parent = head;
            int side = 1;
            while (p != head)
            {
                parent = p;
                side = k < *(uint*)(p + 24) ? 0 : 2;
                p = ((byte**)p)[side];
            }
            var nl = (byte**)n;
            nl[0] = nl[2] = head;
            nl[1] = parent;
            ((byte**)parent)[side] = n;
            *(uint*)(n + 24) = k;
            n[nil - 1] = 1;
            if (hl[0] == head || k < *(uint*)(hl[0] + 24)) hl[0] = n;
            if (hl[2] == head || k > *(uint*)(hl[2] + 24)) hl[2] = n;
            ++*(long*)(t + 24);
        }
        return t;
    }

    static uint Key(byte* it) => *(uint*)(*(long*)(it + 8) + 24);

    static List<uint> Walk(byte* it, byte* end, Ne ne, Step step)
    {
        var keys = new List<uint>();
        for (; ne(it, end); step(it)) keys.Add(Key(it));
        return keys;
    }

    static void Field(BinaryWriter w, string name)
    {
        w.Write(name.Length);
        w.Write(name.ToCharArray());
    }

    static void Text(BinaryWriter w, string name, string value)
    {
        Field(w, name);
        w.Write(value.Length);
        w.Write(value.ToCharArray());
    }

    // An MCStg load archive (ISequentialStream::Read in slot 3) over the bytes written.
    static T* Archive<T>(Action<BinaryWriter> write) where T : unmanaged
    {
        var ms = new MemoryStream();
        write(new BinaryWriter(ms, Encoding.Unicode));
        byte[] data = ms.ToArray();
        int pos = 0;
        return (T*)new FakeCom(new Io((s, pv, cb, pcb) =>
        {
            int n = Math.Min((int)cb, data.Length - pos);
            Marshal.Copy(data, pos, (IntPtr)pv, n);
            pos += n;
            *pcb = (uint)n;
            return 0;
        })).Pointer;
    }

    [Fact]
    public void FillsBorderDeflateAndTextExtent()
    {
        var r = (int*)Blk(16);
        r[2] = r[3] = 10;
        DeflateRectangle((WTL.CRect*)r, 2, 3);
        var dc = Hold(GetDC(null));
        long hdc = *(long*)dc;
        var size = (int*)Blk(8);
        FillSolidRect((ClipRegionHolder*)dc, (tagRECT*)r, 0x123456);
        DrawBorder((ClipRegionHolder*)dc, 1, 2, 10, 20, 0xAA, 0xBB);
        Assert.Equal(new[] { 2, 3, 8, 7 }, new[] { r[0], r[1], r[2], r[3] });
        Assert.Equal(new[] { (0x123456u, 2, 3, 8, 7), (0xAAu, 1, 2, 10, 3), (0xAAu, 1, 2, 2, 21), (0xBBu, 11, 2, 10, 22), (0xBBu, 1, 22, 11, 21) },
            OpaqueFills.Where(f => f.Hdc == hdc).Select(f => (f.Color, f.Left, f.Top, f.Right, f.Bottom)));
        Assert.Equal(0xFFFFFFu, SetBkColor((nint)hdc, 0));
        var h = (WTL.ClipRegionHolder*)dc;
        Assert.Equal((1, 32, 16, 1, 16), (MeasureTextExtent(h, Str("abcd"), -1, (tagSIZE*)size), size[0], size[1], MeasureTextExtent(h, Str("abcd"), 2, (tagSIZE*)size), size[0]));
    }

    [Fact]
    public void GdiHolders()
    {
        var lf = Blk(92);
        *(int*)lf = -13;
        lf[28] = (byte)'A';
        byte* font = Blk(8), buf = Blk(96), empty = Blk(8);
        var hf = CreateFontHandle((WTL.FontHandleHolder*)font, (tagLOGFONTW*)lf);
        var pen = Held(new HostGdiObject { Kind = 1, Data = new byte[16] });
        var brush = Held(new HostGdiObject { Kind = 2, Data = new byte[16] });
        Assert.Equal(((long)hf, 92, -13, (byte)'A', 16, 16), (*(long*)font, GetFontObject((WTL.FontObjectHolder*)font, (tagLOGFONTW*)buf), *(int*)buf, buf[28],
            GetPenObject((WTL.PenObjectHolder*)pen, (tagLOGPEN*)buf), GetBrushObject((WTL.BrushObjectHolder*)brush, (tagLOGBRUSH*)buf)));
        long stale = *(long*)brush;
        var bitmap = (WTL.vo*)brush;
        int deleted = DeleteBitmapHandle(bitmap);
        long cleared = *(long*)brush;
        *(long*)brush = stale;
        Assert.Equal((1, 0L, 0, stale), (deleted, cleared, DeleteBitmapHandle(bitmap), *(long*)brush));
        var dc = Hold(GetDC(null));
        long hdc = *(long*)dc;
        DetachAndDeleteDC((WTL.vp*)empty);
        DetachAndDeleteDC((WTL.vp*)dc);
        Assert.Equal((0L, 0L, uint.MaxValue), (*(long*)empty, *(long*)dc, SetBkColor((nint)hdc, 0)));
    }

    [Fact]
    public void ModifyWindowStyleSetsOnlyAChangedStyle()
    {
        var w = Hold(Win("", 0x11));
        var cw = (ATL.CWindow*)w;
        nint h = *(nint*)w;
        int same = ModifyWindowStyle(cw, 0x10, 0x10, 0x40);
        int s1 = GetWindowLongW(h, -16);
        int changed = ModifyWindowStyle(cw, 0x1, 0x4, 0);
        int s2 = GetWindowLongW(h, -16);
        int shown = ModifyWindowStyle(cw, 0x4, 0x2, 0x40);
        var win = HostGet<HostWindow>(h);
        Assert.Equal((0, 0x11, 1, 0x14, 1, 0x10000012, 1, 2, 30, 40), (same, s1, changed, s2, shown, GetWindowLongW(h, -16), win.X, win.Y, win.Cx, win.Cy));
    }

    [Fact]
    public void WindowTextIdValidityAndDoubleClick()
    {
        var cw = (ATL.CWindow*)Hold(Win("Hello", 0, Win(), 42));
        var buf = (char*)Blk(32);
        var seen = new List<uint>();
        var obj = Blk(72);
        var vtbl = (IntPtr*)Blk(8);
        vtbl[0] = Native.Fn(new Pwm((a, b, m, c, d, r, e) =>
        {
            seen.Add(m);
            *r = 7;
            return 1;
        }));
        *(IntPtr**)obj = vtbl;
        var results = new[] { MapDoubleClickToDown((HWND__*)obj, 515, 0, 0), MapDoubleClickToDown((HWND__*)obj, 516, 0, 0), MapDoubleClickToDown((HWND__*)obj, 513, 0, 0) };
        Assert.Equal(new uint[] { 513, 516, 513 }, seen);
        Assert.Equal(new long[] { 7, 7, 7 }, results);
        Assert.Equal((5, 3, "Hel", 42, 1, 0), (GetWindowTextLength(cw), GetWindowTextBuffer(cw, buf, 4), new string(buf), GetDialogControlId(cw), IsWindowValid(cw), IsWindowValid((ATL.CWindow*)Blk(8))));
    }

    [Fact]
    public void MenusAndThunks()
    {
        var menu = Held(new HostMenu());
        long hm = *(long*)menu;
        var stale = (WTL.vt*)Hold((void*)hm);
        PopupMenuCommand = 9;
        int picked = TrackMenuPopup((WTL.vt*)menu, 0x100, 10, 10, null, null);
        PopupMenuCommand = 0;
        int destroyed = DestroyMenuHandle((WTL.vt*)menu);
        Assert.Equal((0, 9, 1, 0L, 0, hm, 0), (DestroyMenuHandle((WTL.vt*)Blk(8)), picked, destroyed, *(long*)menu, DestroyMenuHandle(stale), *(long*)stale, TrackMenuPopup(stale, 0x100, 10, 10, null, null)));
        var th = (ATL.CDynamicStdCallThunk*)Blk(8);
        var self = Blk(8);
        int first = InitDynamicThunk(th, 0x1122334455667788, self);
        var code = *(byte**)th;
        int second = InitDynamicThunk(th, 0x99, self);
        Assert.Equal((1, 1, (long)code, (long)self, 0x99UL), (first, second, *(long*)th, *(long*)(code + 2), *(ulong*)(code + 12)));
        FreeDynamicThunk((ATL.CDynamicStdCallThunk*)Blk(8));
        FreeDynamicThunk(th);
        Assert.Equal(0, VirtualFree(code, 0, 0x8000));
    }

    [Fact]
    public void EditComboAndPickerMessages()
    {
        var sent = new List<(uint, ulong, long)>();
        var w = Hold(Proc(Win(), (m, wp, lp) => { sent.Add((m, wp, lp)); return m == 336 ? 0x55 : 0; }));
        var e = (WTL.zv*)w;
        var p = (int*)Blk(8);
        var st = (_SYSTEMTIME*)Blk(16);
        GetEditSelection(e, p, p + 1);
        SetEditMargins(e, 0x12345, 0x6789A);
        SetEditLimitText(e, 80);
        SetEditSelection(e, 2, 5, 1);
        SelectAllEditText(e, 0);
        ClearEditSelection(e, 1);
        SetItemData((WTL.ahc*)w, 3, 0xABC);
        ulong data = GetItemData((WTL.ahc*)w, 3);
        SetDateTimePickerValue((WTL.aal*)w, 0, st);
        SetDateTimePickerRange((WTL.aal*)w, 3, st);
        GetDateTimePickerValue((WTL.aal*)w, st);
        Assert.Equal(new (uint, ulong, long)[] { (176, (ulong)p, (long)(p + 1)), (211, 3, 0x789A2345), (197, 80, 0), (177, 2, 5), (177, 0, -1), (183, 0, 0), (177, ulong.MaxValue, 0),
            (337, 3, 0xABC), (336, 3, 0), (4098, 0, (long)st), (4100, 3, (long)st), (4097, 0, (long)st) }, sent);
        Assert.Equal(0x55UL, data);
    }

    [Fact]
    public void OrderDialogLayoutAndCommands()
    {
        var dlg = Win();
        long[] controls = new[] { 224, 219, 225, 220 }.Select(id => (long)Win("", 0, dlg, id)).ToArray();
        Proc(Win("", 0, dlg, 218), (m, wp, lp) => m == 0x147 ? 1 : m == 336 && wp == 1 ? (long)MTPA_OrdrCtgry.Stop : 0);
        var layout = (ForexBoard.COrderConfirmationDlg.CCtrlsLayout*)Hold(dlg);
        var shown = new List<string>();
        void Note() => shown.Add(string.Concat(controls.Select(c => GetWindowLongW((nint)c, -16) >> 28 & 1)));
        foreach (var category in new[] { MTPA_OrdrCtgry.Limit, MTPA_OrdrCtgry.Stop, MTPA_OrdrCtgry.Market, MTPA_OrdrCtgry.StopLimit, (MTPA_OrdrCtgry)9 })
        {
            ApplyOrderCategoryLayout(layout, category);
            Note();
        }
        var d = (ForexBoard.COrderConfirmationDlg*)Obj(dlg);
        long picked = OnOrderDialogMessage(d, 0, 218, null, null);
        Note();
        ApplyOrderCategoryLayout(layout, MTPA_OrdrCtgry.Limit);
        long other = OnOrderDialogMessage(d, 0, 221, null, null) + OnOrderDialogMessage(d, 0, 300, null, null);
        Note();
        Assert.Equal(new[] { "0011", "1100", "0000", "1111", "1111", "1100", "0011" }, shown);
        Assert.Equal((0L, 0L, 0L, 2L), (picked, other, OnOrderDialogCommand(d, 0, 2, null, null), DialogResults[(long)dlg]));
    }

    [Fact]
    public void ThemingIsSupportedAndFollowsIsAppThemed()
    {
        Assert.Equal((true, IsAppThemed()), (IsThemingSupported(), IsThemedAndActive()));
    }

    static List<(int, uint)> Pairs(byte* button)
    {
        var map = (std.ax*)GetButtonColorPairs((CButtonST*)button);
        byte* it = Blk(16), end = Blk(16);
        var pairs = new List<(int, uint)>();
        InitIterator((std.ax.iterator*)end, (std.wm._Node*)GetColorPairsTreeHead(map), map);
        for (BeginIterator(map, (std.ax.iterator*)it); IsIteratorNotEqual((std.ax.const_iterator*)it, (std.ax.const_iterator*)end); AdvanceConstIterator((std.ax.const_iterator*)it))
            pairs.Add(((int)Key(it), *(uint*)(*(long*)(it + 8) + 28)));
        return pairs;
    }

    [Fact]
    public void BuySellButtonColoursInTheColourPairs()
    {
        byte* buy = Blk(112), sell = Blk(112);
        ResetColorPairs(GetButtonColorPairs((CButtonST*)buy));
        ResetColorPairs(GetButtonColorPairs((CButtonST*)sell));
        InitBuyButtonColors((WTLControls.CButtonSTForBuyAction*)buy, 1);
        InitSellButtonColors((WTLControls.CButtonSTForSellAction*)sell, 0);
        Assert.Equal(new[] { (0, 0xF1D0C0u), (1, 0xCBB0A0u) }, Pairs(buy));
        Assert.Equal(new[] { (0, 0xC5C5F1u), (1, 0x8181D7u) }, Pairs(sell));
        Assert.Equal((37u, 5u), (SetButtonStyleFlags((CButtonST*)buy, 0), SetButtonStyleFlags((CButtonST*)sell, 0)));
        InitSellButtonColors((WTLControls.CButtonSTForSellAction*)buy, 1);
        Assert.Equal(new[] { (0, 0xC5C5F1u), (1, 0x8181D7u) }, Pairs(buy));
        ClearColorPairs(GetButtonColorPairs((CButtonST*)buy));
        Assert.Equal(0L, *(long*)(buy + 72 + 16));
    }

    [Fact]
    public void NumberEditorKeysAndCommand()
    {
        var hw = Win("1.25");
        var e = (WTLControls.NumberEditors.CNumberEditCtrl*)Obj(hw);
        var texts = new List<string>();
        foreach (ulong key in new ulong[] { 38, 38, 40, 37 })
        {
            Assert.Equal(0, HandleNumberEditKey(e, 0x100, key, 0, null));
            texts.Add(HostGet<HostWindow>((long)hw).Text);
        }
        foreach (ulong wParam in new ulong[] { 240UL << 16, 0xFF88UL << 16 | 5 })
        {
            Assert.Equal(0, HandleNumberEditCommand(e, 0x111, wParam, 0, null));
            texts.Add(HostGet<HostWindow>((long)hw).Text);
        }
        Assert.Equal(new[] { "1.26", "1.27", "1.26", "1.26", "1.28", "1.27" }, texts);
    }

    [Fact]
    public void RangeMessages()
    {
        var buf = (char*)Blk(128);
        buf[0] = 'x';
        var v = (CEditValidator*)null;
        Assert.Equal((false, false, 'x'), (FormatIntRangeMessage(v, null, 1, 2, buf, 64), FormatDoubleRangeMessage(v, Str("%g"), 1, 2, null, 64), buf[0]));
        Assert.True(FormatIntRangeMessage(v, Str("From %d to %d"), -5, 20, buf, 64));
        string ints = new string(buf);
        Assert.True(FormatDoubleRangeMessage(v, Str("%.2f..%.1f"), 0.5, 2.26, buf, 64));
        Assert.Equal(("From -5 to 20", "0.50..2.3"), (ints, new string(buf)));
    }

    [Fact]
    public void CalendarsAndPropertyDialog()
    {
        var ranges = new List<int[]>();
        Func<uint, ulong, long, long> picker = (m, wp, lp) =>
        {
            var st = (ushort*)lp;
            if (m == 4100) ranges.Add(new int[] { (int)wp, st[0], st[1], st[3], st[8], st[9], st[11] });
            if (m == 4097)
            {
                st[0] = 2020;
                st[1] = 5;
                st[3] = 17;
                st[4] = 10;
                st[5] = 20;
                st[6] = 30;
                st[7] = 400;
            }
            return 0;
        };
        var hw = Proc(Win(), picker);
        byte* cal = Blk(80), gtd = Blk(80);
        int made = CreateCalendarWindow((WTLControls.CActualCalendar*)cal, hw);
        long proc = GetWindowLongPtrW(hw, -4);
        HandleCalendarNotify((WTLControls.CActualCalendar*)cal, 0x4E, 0, 0, null);
        int gtdMade = CreateGtdCalendar((WTLControls.CGTDCalendar*)gtd, Proc(Win(), picker));
        var today = DateTime.Now;
        Assert.Equal((1, *(long*)(cal + 40), (long)hw, 1), (made, proc, *(long*)(cal + 8), gtdMade));
        Assert.Equal(new DateTime(2020, 5, 17, 10, 20, 30, 400).Ticks, *(long*)(cal + 72));
        Assert.Equal(new[] { new[] { 3, 1900, 1, 1, 2078, 12, 31 }, new[] { 3, 1900, 1, 1, 2078, 12, 31 }, new[] { 3, today.Year, today.Month, today.Day, 2078, 12, 31 } }, ranges);
        Assert.Equal((2, (long)hw), (ShowPropertyDialog((CMCPropertyDialogWrap*)Blk(8), hw), PropertyDialogParents.Last()));
    }

    [Fact]
    public void UIntTreeFindIterateAndClear()
    {
        var t = Tree(32, 29, 10, 5, 0x80000000, 1, 7);
        var c = (std.ListContainer*)t;
        byte* it = Blk(16), end = Blk(16);
        uint k = 0xFFFFFFFF;
        FindListIterator(c, (std.ListContainer.iterator*)end, &k);
        uint Find(uint key)
        {
            FindListIterator(c, (std.ListContainer.iterator*)it, &key);
            return *(long*)(it + 8) == *(long*)(end + 8) ? 0 : *(uint*)IteratorToNodeValue((std.ListContainer.iterator*)it);
        }
        Assert.Equal(new uint[] { 7, 5, 0x80000000, 0, 1 }, new[] { Find(6), Find(5), Find(0x7FFFFFFF), Find(0x80000001), Find(0) });
        BeginListIterator(c, (std.ListContainer.iterator*)it);
        Assert.Equal(new uint[] { 1, 5, 7, 10, 0x80000000 }, Walk(it, end, (a, b) => ConstIteratorsNotEqual((std.ListContainer.const_iterator*)a, (std.ListContainer.const_iterator*)b), a => NormalizeIterator((std.ListContainer.iterator*)a)));
        NextConstIterator((std.ListContainer.const_iterator*)it);
        uint last = Key(it);
        NextConstIterator((std.ListContainer.const_iterator*)it);
        Assert.Equal((0x80000000u, 10u), (last, Key(it)));
        ClearListBase((std.ListClearer*)t);
        Assert.Equal((0L, 0L), (*(long*)(t + 16), *(long*)(t + 24)));
    }

    [Fact]
    public void SettingsMapFindAndIterateBothWays()
    {
        var t = Tree(48, 41, 4, 2, 9, 6);
        var m = (std.SettingsMap*)t;
        byte* it = Blk(16), end = Blk(16), found = Blk(16), missing = Blk(16);
        var k = (appearance_settings.eAppearanceSettings)6;
        FindSettingIterator(m, (std.SettingsMap.iterator*)found, &k);
        k = (appearance_settings.eAppearanceSettings)7;
        FindSettingIterator(m, (std.SettingsMap.iterator*)missing, &k);
        InitSettingIteratorAt((std.SettingsMap.iterator*)end, (std.NodeSlotBase._Node*)*(long*)(t + 16), m);
        BeginSettingIterator(m, (std.SettingsMap.iterator*)it);
        Ne ne = (a, b) => IsNotEqualSettingIterator((std.SettingsMap.const_iterator*)a, (std.SettingsMap.const_iterator*)b);
        Assert.Equal((6u, false), (*(uint*)GetSettingValueRef((std.SettingsMap.iterator*)found), ne(missing, end)));
        Assert.Equal(new uint[] { 2, 4, 6, 9 }, Walk(it, end, ne, a => IncrementSettingIterator((std.SettingsMap.iterator*)a)));
        Assert.Equal(new uint[] { 9, 6, 4, 2 }, new[] { 1, 2, 3, 4 }.Select(i => Key((byte*)DecrementSettingConstIterator((std.SettingsMap.const_iterator*)it))));
        ReleaseSortedContainer((std.SortedContainerHolder*)t);
        Assert.Equal(0L, *(long*)(t + 16));
    }

    [Fact]
    public void OrderedSetListAndDeque()
    {
        var o = Tree(80, 73, 3, 1, 0x90000000, 7);
        var ol = (std.OrderedList*)o;
        byte* it = Blk(16), end = Blk(16), range = Blk(32), empty = Blk(32);
        uint k = 0xA0000000, seven = 7, four = 4;
        FindIteratorByKey(ol, (std.OrderedList.iterator*)end, &k);
        BeginIterator(ol, (std.OrderedList.iterator*)it);
        Assert.Equal(new uint[] { 1, 3, 7, 0x90000000 }, Walk(it, end, (a, b) => IsNotEqualConstIterator((std.OrderedList.const_iterator*)a, (std.OrderedList.const_iterator*)b), a => IncrementOrderedListConstIterator((std.OrderedList.const_iterator*)a)));
        StepBackOrderedListIterator((std.OrderedList.iterator*)it);
        FindByKeyInto(ol, (std.abj*)range, &seven);
        FindByKeyInto(ol, (std.abj*)empty, &four);
        Assert.Equal(new uint[] { 0x90000000, 7, 0x90000000, 7, 7 }, new[] { Key(it), Key(range), Key(range + 16), Key(empty), Key(empty + 16) });
        ReleaseContainer((std.ContainerBase*)o);
        var l = Tree(80, 73, 20, 10, 30);
        var lc = (std.ListContainer2*)l;
        uint fifteen = 15;
        FindIteratorByKeyYu(lc, (std.ListContainer2.iterator*)end, &k);
        FindIteratorByKeyYu(lc, (std.ListContainer2.iterator*)range, &fifteen);
        BeginListIterator(lc, (std.ListContainer2.iterator*)it);
        Assert.Equal(new uint[] { 10, 20, 30 }, Walk(it, end, (a, b) => IsNotEqualListIterator((std.ListContainer2.const_iterator*)a, (std.ListContainer2.const_iterator*)b), a => StepYuIterator((std.ListContainer2.iterator*)a)));
        Assert.Equal(20u, *(uint*)GetElementRef((std.ListContainer2.iterator*)range));
        ReleaseListContainer((std.ListContainerHolder*)l);
        var d = Tree(32, 29, 8, 0xFFFFFFF0, 2);
        GetDequeRangeBegin((std.DequeContainer.iterator*)it, (std.zs*)d);
        GetDequeRangeEnd((std.DequeContainer.iterator*)end, (std.zs*)d);
        Assert.Equal(new uint[] { 2, 8, 0xFFFFFFF0 }, Walk(it, end, (a, b) => IsNotEqualDequeIterator((std.DequeContainer.const_iterator*)a, (std.DequeContainer.const_iterator*)b), a => AdvanceDequeIterator((std.DequeContainer.iterator*)a)));
        ReleaseDequeContainer((std.DequeHolder*)d);
        Assert.Equal((0L, 0L, 0L), (*(long*)(o + 16), *(long*)(l + 16), *(long*)(d + 16)));
    }

    [Fact]
    public void StringMapAndSymbolVectorLoadedThroughTheModule()
    {
        var t = Tree(40, 33);
        var map = (std.StringMap*)t;
        LoadNo((std.ForeachNo*)t, Archive<mcstg_helpers.CMCStgLoadArhive>(w =>
        {
            Field(w, "Count");
            w.Write(4);
            foreach (var s in new[] { "b", "c", "a", "b" }) Text(w, "Item", s);
        }));
        byte* it = Blk(16), end = Blk(16);
        RemoveIteratorNode((std.StringMap.iterator*)end, (std.ForeachNo*)t);
        string Find(string key)
        {
            var b = (_bstr_t*)Native.Slot();
            InitBstrFromString(b, key);
            InsertStringKeyIterator(map, (std.StringMap.iterator*)it, b);
            return StringConstIteratorsNotEqual((std.StringMap.const_iterator*)it, (std.StringMap.const_iterator*)end) ? new string(GetBstrChars(StringValueToBstr(GetIteratorBase((std.StringMap.iterator*)it)))) : null;
        }
        InsertIteratorNode((std.StringMap.iterator*)it, (std.ForeachNo*)t);
        string first = new string(GetBstrChars(StringValueToBstr(StringIteratorToValue((std.StringMap.iterator*)it))));
        Assert.Equal((3L, "a", "b", "c", "b", null), (*(long*)(t + 24), first, Find("b"), Find("bb"), Find("ab"), Find("d")));
        var v = Blk(40);
        LoadNm((std.ForeachNm*)v, Archive<mcstg_helpers.CMCStgLoadArhive>(w =>
        {
            Field(w, "Count");
            w.Write(2);
            Field(w, "Position");
            w.Write(5);
            Text(w, "Symbol", "EURUSD");
            Field(w, "Position");
            w.Write(1);
            Text(w, "Symbol", "USDJPY");
        }));
        PrependNm((std.SymbolInfoVector*)it, (std.ForeachNm*)v);
        AppendNm((std.SymbolInfoVector*)end, (std.ForeachNm*)v);
        var items = new List<(int, string)>();
        for (; VectorsNotEqual((std.SymbolInfoVectorBase*)it, (std.SymbolInfoVectorBase*)end); ClearSymbolInfoVector((std.SymbolInfoVector*)it))
        {
            var info = (byte*)GetSymbolInfoValue((std.SymbolInfoVector*)it);
            items.Add((*(int*)info, new string(GetBstrChars((_bstr_t*)(info + 8)))));
        }
        Assert.Equal(new[] { (5, "EURUSD"), (1, "USDJPY") }, items);
    }
}
