// Members that Module1.ControlsAndDates.cs and Module1.OrderSets.cs call: comutil/ATL/WTL/CRT-like
// helpers, CString, the tsDateTime date algorithms, the std::_Tree members of the sets and maps
// those files walk, the window, button, calendar and dialog members, and the GDI+ bitmap resource
// loader.
//
// Layouts (MSVC 2008 / ATL 9 / WTL, x64), one per kind for all members:
// - std::_Tree: container {_Aux_cont* @0, _Myhead @16, _Mysize @24}; _Aux_cont = {container*}
//   allocated on its own; node {_Left @0, _Parent @8, _Right @16, value @24, _Color, _Isnil};
//   iterator {_Aux_cont* @0, node @8}. Every key is 4 bytes at value offset 24. Value sizes (from
//   the allocators' max_size in Module1.OrderSets.cs) give node size / _Isnil offset: akd, ake (16 B) 48/41;
//   OrderedList = aaz = NodePointerBase, ListContainer2 = aba = NodeHeadBase (48 B) 80/73;
//   DequeContainer = abb = NodeTailBase (uint) 32/29; CColorPairs = ax = wm (eColorType, COLORREF) 40/33.
// - CString: m_pszData @0; CStringData {pStringMgr @0, nDataLength @8, nAllocLength @12, nRefs @16}
//   24 bytes before the characters. IAtlStringMgr vtable: Allocate, Free, Reallocate, GetNilString, Clone.
// - CWindowImpl (CWindowImplRoot): vptr (CMessageMap) @0, m_hWnd @8, m_thunk {cd @16, pThunk @40},
//   m_pCurrentMsg @48, m_dwState @56, m_pfnSuperWindowProc @64 (CWindowImplBaseT); 72 bytes. The
//   module's controls add their own fields after it: CButtonST the CColorPairs map @72 and its style
//   flags @104, CActualCalendar the picked SDateTime @72. CCtrlsLayout holds the dialog's HWND @0.
// - Gdiplus::Image: vptr @0, nativeImage @8 (a GCHandle to the System.Drawing image standing in for
//   GDI+), lastResult @16. CGdiPlusBitmapResource: vptr @0, m_pBitmap @8, m_hBuffer @16.
// - tsDateTime.TDate: short Year @0, Month @2, Day @4; EDayOfWeek counts from Sunday = 0.
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using ITS_TradingPluginAPI;

internal partial class Module1
{
    // ---- comutil / ATL errors ----

    /// <summary>_com_util::CheckError: a failed HRESULT is raised through _com_issue_error.</summary>
    internal static void ThrowIfFailed(int hr)
    {
        ThrowOnFailedHresult(hr);
    }

    /// <summary>AtlThrow: raises the HRESULT as a COM error.</summary>
    internal static void AtlThrow(int hr)
    {
        _com_issue_error(hr);
    }

    /// <summary>AtlIsValidString: ATL 9 checks only that the pointer is not null.</summary>
    internal static unsafe int AtlIsValidString(char* psz, ulong nMaxLength)
    {
        return psz != null ? 1 : 0;
    }

    // ---- ATL CString (CSimpleStringT / CStringT) ----

    internal static unsafe char* GetAtlStringChars(ATL.CSimpleStringT* a)
    {
        return *(char**)a;
    }

    internal static unsafe char* CastAtlStringToChars(ATL.CSimpleStringT* a)
    {
        return GetAtlStringChars(a);
    }

    private static unsafe byte* StrData(ATL.CSimpleStringT* a)
    {
        return *(byte**)a - 24;
    }

    /// <summary>GetBuffer(nMinBufferLength): PrepareWrite forks a shared buffer and grows a short one.</summary>
    internal static unsafe char* GetAtlStringBuffer(ATL.CSimpleStringT* a, int nMinBufferLength)
    {
        byte* d = StrData(a);
        int refs = *(int*)(d + 16), alloc = *(int*)(d + 12), n = nMinBufferLength;
        if (((1 - refs) | (alloc - n)) < 0)
        {
            if (*(int*)(d + 8) > n) n = *(int*)(d + 8);
            if (refs > 1) StrFork(a, n);
            else if (alloc < n) StrReallocate(a, Math.Max(alloc > 1024 ? alloc + 1024 : alloc * 2, n));
        }
        return GetAtlStringChars(a);
    }

    /// <summary>ReleaseBufferSetLength / SetLength: E_INVALIDARG past the allocated length.</summary>
    internal static unsafe void SetAtlStringLength(ATL.CSimpleStringT* a, int nNewLength)
    {
        byte* d = StrData(a);
        if (nNewLength < 0 || nNewLength > *(int*)(d + 12)) AtlThrow(-2147024809);
        *(int*)(d + 8) = nNewLength;
        GetAtlStringChars(a)[nNewLength] = '\0';
    }

    private static unsafe void StrFork(ATL.CSimpleStringT* a, int n)
    {
        byte* old = StrData(a);
        int oldLength = *(int*)(old + 8);
        var mgr = VtblFn<StringMgrClone>(*(void**)old, 4)(*(IntPtr*)old);
        var d = (byte*)VtblFn<StringMgrAllocate>((void*)mgr, 0)(mgr, n, 2);
        if (d == null) AtlThrow(-2147024882);
        int count = Math.Min(oldLength, n) + 1;
        Buffer.MemoryCopy(old + 24, d + 24, count * 2L, count * 2L);
        *(int*)(d + 8) = oldLength;
        StrRelease(old);
        *(char**)a = (char*)(d + 24);
    }

    private static unsafe void StrReallocate(ATL.CSimpleStringT* a, int n)
    {
        byte* old = StrData(a);
        if (*(int*)(old + 12) >= n || n <= 0) AtlThrow(-2147024882);
        var d = (byte*)VtblFn<StrMgrRealloc>(*(void**)old, 2)(*(IntPtr*)old, (IntPtr)old, n, 2);
        if (d == null) AtlThrow(-2147024882);
        *(char**)a = (char*)(d + 24);
    }

    private static unsafe void StrRelease(byte* d)
    {
        if (Interlocked.Decrement(ref *(int*)(d + 16)) <= 0) VtblFn<StringMgrFree>(*(void**)d, 1)(*(IntPtr*)d, (IntPtr)d);
    }

    /// <summary>CStringT::TrimLeft(pszTargets).</summary>
    internal static unsafe ATL.CStringT* TrimAtlStringLeft(ATL.CStringT* a, char* pszTargets)
    {
        var s = (ATL.CSimpleStringT*)a;
        if (pszTargets == null || *pszTargets == '\0') return a;
        char* p = GetAtlStringChars(s);
        while (*p != '\0' && wcschr(pszTargets, *p) != null) p = CharNextW(p);
        if (p != GetAtlStringChars(s))
        {
            int first = (int)(p - GetAtlStringChars(s)), length = *(int*)(StrData(s) + 8);
            char* buffer = GetAtlStringBuffer(s, length);
            Buffer.MemoryCopy(buffer + first, buffer, (length + 1) * 2L, (length - first + 1) * 2L);
            SetAtlStringLength(s, length - first);
        }
        return a;
    }

    /// <summary>CSimpleStringT(pchSrc, nLength, pStringMgr).</summary>
    internal static unsafe ATL.CSimpleStringT* ConstructAtlString(ATL.CSimpleStringT* a, char* pch, int nLength, ATL.IAtlStringMgr* pStringMgr)
    {
        if (pStringMgr == null) AtlThrow(-2147467259);
        if (pch == null && nLength != 0) AtlThrow(-2147024809);
        var d = (byte*)VtblFn<StringMgrAllocate>(pStringMgr, 0)((IntPtr)pStringMgr, nLength, 2);
        if (d == null) AtlThrow(-2147024882);
        *(char**)a = (char*)(d + 24);
        SetAtlStringLength(a, nLength);
        memcpy_s(GetAtlStringChars(a), (ulong)nLength * 2, pch, (ulong)nLength * 2);
        return a;
    }

    /// <summary>CSimpleStringT(pStringMgr): attaches the manager's nil string.</summary>
    internal static unsafe ATL.CSimpleStringT* ConstructAtlString(ATL.CSimpleStringT* a, ATL.IAtlStringMgr* pStringMgr)
    {
        if (pStringMgr == null) AtlThrow(-2147467259);
        *(char**)a = (char*)((byte*)VtblFn<StringMgrClone>(pStringMgr, 3)((IntPtr)pStringMgr) + 24);
        return a;
    }

    private delegate IntPtr StrMgrRealloc(IntPtr self, IntPtr data, int nChars, int nCharSize);

    private static unsafe ATL.IAtlStringMgr* defaultStringMgr;

    private static unsafe readonly Delegate[] stringMgrSlots =
    {
        new StringMgrAllocate(StrMgrAllocate), new StringMgrFree((self, data) => free((void*)data)), new StrMgrRealloc(StrMgrReallocate),
        new StringMgrClone(self => { Interlocked.Increment(ref *(int*)((byte*)self + 24)); return self + 8; }), new StringMgrClone(self => self),
    };

    /// <summary>
    /// The default string manager (CAtlStringMgr on the process heap): vptr @0, then its nil string
    /// (a CStringData with two references and an empty buffer) @8.
    /// </summary>
    internal static unsafe ATL.IAtlStringMgr* GetDefaultAtlStringManager()
    {
        if (defaultStringMgr == null)
        {
            var m = (byte*)malloc(40);
            var vtable = (IntPtr*)malloc(40);
            memset(m, 0, 40);
            for (int i = 0; i < 5; i++) vtable[i] = Marshal.GetFunctionPointerForDelegate(stringMgrSlots[i]);
            *(IntPtr**)m = vtable;
            *(byte**)(m + 8) = m;
            *(int*)(m + 24) = 2;
            defaultStringMgr = (ATL.IAtlStringMgr*)m;
        }
        return defaultStringMgr;
    }

    private static unsafe IntPtr StrMgrAllocate(IntPtr self, int nChars, int nCharSize)
    {
        nChars = (nChars + 8) & ~7;
        uint bytes, total;
        if (MultiplyUnsignedChecked((uint)nChars, (uint)nCharSize, &bytes) < 0 || AddUnsignedChecked(24, bytes, &total) < 0) return IntPtr.Zero;
        var d = (byte*)malloc(total);
        *(IntPtr*)d = self;
        *(int*)(d + 8) = 0;
        *(int*)(d + 12) = nChars - 1;
        *(int*)(d + 16) = 1;
        return (IntPtr)d;
    }

    private static unsafe IntPtr StrMgrReallocate(IntPtr self, IntPtr data, int nChars, int nCharSize)
    {
        nChars = (nChars + 8) & ~7;
        uint bytes, total;
        if (MultiplyUnsignedChecked((uint)nChars, (uint)nCharSize, &bytes) < 0 || AddUnsignedChecked(24, bytes, &total) < 0) return IntPtr.Zero;
        var old = (byte*)data;
        var d = (byte*)malloc(total);
        Buffer.MemoryCopy(old, d, total, Math.Min(total, 24 + (*(int*)(old + 12) + 1L) * nCharSize));
        free(old);
        *(int*)(d + 12) = nChars - 1;
        return (IntPtr)d;
    }

    // ---- tsDateTime date algorithms (day 0 = 1899-12-30, 693593 days after 0001-01-01) ----

    internal static tsDateTime.EDayOfWeek ComputeDayOfWeek(int aDays)
    {
        return (tsDateTime.EDayOfWeek)((aDays % 7 + 13) % 7);
    }

    internal static unsafe bool ComputeDateFromDayNumber(int aDays, tsDateTime.TDate* aDate, int* aDaysFromJan1)
    {
        if (!IsValidDayNumber(aDays)) return false;
        var date = new DateTime((aDays + 693593L) * 864000000000L);
        var t = (short*)aDate;
        t[0] = (short)date.Year;
        t[1] = (short)date.Month;
        t[2] = (short)date.Day;
        *aDaysFromJan1 = date.DayOfYear - 1;
        return true;
    }

    internal static unsafe bool ComputeDayNumberFromDate(tsDateTime.TDate* aDate, int* aDays)
    {
        var t = (short*)aDate;
        var january = (tsDateTime.EMonth)1;
        var december = (tsDateTime.EMonth)12;
        int first = 1, lastYear = 9999;
        if (!IsInShortMonthRange(t + 1, &january, &december) || !IsInShortRange(t, &first, &lastYear)) return false;
        int lastDay = DateTime.DaysInMonth(t[0], t[1]);
        if (!IsInShortRange(t + 2, &first, &lastDay)) return false;
        int days = (int)(new DateTime(t[0], t[1], t[2]).Ticks / 864000000000L) - 693593;
        if (!IsValidDayNumber(days)) return false;
        *aDays = days;
        return true;
    }

    /// <summary>Sets the value from a SYSTEMTIME; an invalid field leaves it unchanged and gives false.</summary>
    internal static unsafe bool SetDateTimeFromSystemTime(tsDateTime.SDateTime* a, _SYSTEMTIME* aDate)
    {
        var w = (ushort*)aDate;
        int zero = 0, lastHour = 23, lastMinute = 59, lastMs = 999, days;
        if (!IsInUShortRange(w + 4, &zero, &lastHour) || !IsInUShortRange(w + 5, &zero, &lastMinute) || !IsInUShortRange(w + 6, &zero, &lastMinute) || !IsInUShortRange(w + 7, &zero, &lastMs)) return false;
        short* date = stackalloc short[3];
        date[0] = (short)w[0];
        date[1] = (short)w[1];
        date[2] = (short)w[3];
        if (!ComputeDayNumberFromDate((tsDateTime.TDate*)date, &days)) return false;
        SetDateAndTime(a, days, w[4] * 3600 + w[5] * 60 + w[6]);
        AddMilliseconds(a, w[7]);
        return true;
    }

    private static unsafe void DayToSystemTime(int aDays, ushort* st)
    {
        short* date = stackalloc short[3];
        int dayOfYear;
        memset(st, 0, 16);
        ComputeDateFromDayNumber(aDays, (tsDateTime.TDate*)date, &dayOfYear);
        st[0] = (ushort)date[0];
        st[1] = (ushort)date[1];
        st[2] = (ushort)ComputeDayOfWeek(aDays);
        st[3] = (ushort)date[2];
    }

    // ---- std::_Tree, shared by every set and map below ----

    private static unsafe byte* THead(void* tree)
    {
        return *(byte**)((byte*)tree + 16);
    }

    private static unsafe bool TEqual(void* left, void* right)
    {
        return *(void**)((byte*)left + 8) == *(void**)((byte*)right + 8);
    }

    /// <summary>_Container_base_aux_alloc_real and _Tree::_Init: the aux block and the nil head.</summary>
    private static unsafe void TConstruct(void* tree, ulong nodeSize, int nil)
    {
        *(std._Aux_cont**)tree = StoreContainerBase(AllocateAuxContainer(null, 1), (std._Container_base_aux*)tree);
        var head = (byte*)AllocateElements(1, nodeSize);
        memset(head, 0, nodeSize);
        head[nil - 1] = 1;
        head[nil] = 1;
        *(byte**)head = *(byte**)(head + 8) = *(byte**)(head + 16) = head;
        *(byte**)((byte*)tree + 16) = head;
        *(ulong*)((byte*)tree + 24) = 0;
    }

    /// <summary>
    /// map::operator[] and set::insert: the node whose key equals the searched one (nodeLess tells
    /// whether a node's key is less than it, keyLess whether it is less than a node's key), or a new
    /// zeroed node of nodeSize bytes, its value made by construct, linked in and rebalanced (_Insert).
    /// </summary>
    private static unsafe byte* TFindOrInsert(void* tree, int nil, ulong nodeSize, Func<IntPtr, bool> nodeLess, Func<IntPtr, bool> keyLess, Action<IntPtr> construct)
    {
        byte* head = THead(tree), where = (byte*)TreeLbound(tree, nil, nodeLess);
        if (where != head && !keyLess((IntPtr)(where + 24)))
        {
            return where;
        }
        byte* parent = head;
        bool addLeft = true;
        for (byte* p = *(byte**)(head + 8); p[nil] == 0; p = *(byte**)(p + (addLeft ? 0 : 16)))
        {
            parent = p;
            addLeft = keyLess((IntPtr)(p + 24));
        }
        var node = (byte*)AllocateElements(1, nodeSize);
        memset(node, 0, nodeSize);
        *(byte**)node = *(byte**)(node + 16) = head;
        *(byte**)(node + 8) = parent;
        construct((IntPtr)(node + 24));
        (*(ulong*)((byte*)tree + 24))++;
        if (parent == head) *(byte**)head = *(byte**)(head + 8) = *(byte**)(head + 16) = node;
        else
        {
            *(byte**)(parent + (addLeft ? 0 : 16)) = node;
            if (parent == *(byte**)(head + (addLeft ? 0 : 16))) *(byte**)(head + (addLeft ? 0 : 16)) = node;
        }
        TRebalance(head, node, nil);
        return node;
    }

    /// <summary>_Insert's rebalancing once a new red node is linked in: recolour or rotate up the tree.</summary>
    private static unsafe void TRebalance(byte* head, byte* node, int nil)
    {
        for (byte* p = node; (*(byte**)(p + 8))[nil - 1] == 0;)
        {
            byte* up = *(byte**)(p + 8), grand = *(byte**)(up + 8);
            int side = up == *(byte**)grand ? 0 : 16;
            byte* uncle = *(byte**)(grand + 16 - side);
            if (uncle[nil - 1] == 0)
            {
                up[nil - 1] = uncle[nil - 1] = 1;
                grand[nil - 1] = 0;
                p = grand;
                continue;
            }
            if (p == *(byte**)(up + 16 - side))
            {
                p = up;
                TRotate(head, p, side, nil);
            }
            up = *(byte**)(p + 8);
            up[nil - 1] = 1;
            (*(byte**)(up + 8))[nil - 1] = 0;
            TRotate(head, *(byte**)(up + 8), 16 - side, nil);
        }
        (*(byte**)(head + 8))[nil - 1] = 1;
    }

    /// <summary>_Lrotate (down = 0) or _Rrotate (down = 16) around w.</summary>
    private static unsafe void TRotate(byte* head, byte* w, int down, int nil)
    {
        int up = 16 - down;
        byte* p = *(byte**)(w + up);
        *(byte**)(w + up) = *(byte**)(p + down);
        if ((*(byte**)(p + down))[nil] == 0) *(byte**)(*(byte**)(p + down) + 8) = w;
        byte* parent = *(byte**)(p + 8) = *(byte**)(w + 8);
        if (w == *(byte**)(head + 8)) *(byte**)(head + 8) = p;
        else *(byte**)(parent + (w == *(byte**)parent ? 0 : 16)) = p;
        *(byte**)(p + down) = w;
        *(byte**)(w + 8) = p;
    }

    // ---- map<MTPA_OrdrCtgry, …> (akd, akw nodes) ----

    internal static unsafe std.akq* GetOrderCategorySetNodeValue(std.akw._Node* _Pnode)
    {
        return (std.akq*)((byte*)_Pnode + 24);
    }

    internal static unsafe std.akw._Node* FindOrderCategorySetLowerBound(std.akd* a, MTPA_OrdrCtgry* _Keyval)
    {
        return (std.akw._Node*)TreeLbound(a, 41, v => *(MTPA_OrdrCtgry*)v < *_Keyval);
    }

    internal static unsafe std.akq* GetOrderCategorySetIteratorValue(std.akd.const_iterator* a)
    {
        return GetOrderCategorySetNodeValue(*(std.akw._Node**)((byte*)a + 8));
    }

    internal static unsafe std.akd.const_iterator* ConstructOrderCategorySetIterator(std.akd.const_iterator* a, std.akw._Node* _Pnode, std.akd* _Plist)
    {
        InitIterator(a, _Pnode, _Plist);
        return a;
    }

    internal static unsafe std.akw._Node** GetOrderCategorySetHead(std.akd* a)
    {
        return (std.akw._Node**)THead(a);
    }

    internal static unsafe void IncrementOrderCategorySetIterator(std.akd.const_iterator* a)
    {
        TreeStep(a, 41, true);
    }

    internal static unsafe void DecrementOrderCategorySetIterator(std.akd.const_iterator* a)
    {
        TreeStep(a, 41, false);
    }

    internal static unsafe sbyte* GetOrderCategorySetNilFlag(std.akw._Node* _Pnode)
    {
        return (sbyte*)_Pnode + 41;
    }

    internal static unsafe std.akw._Node** GetOrderCategorySetRightLink(std.akw._Node* _Pnode)
    {
        return (std.akw._Node**)((byte*)_Pnode + 16);
    }

    internal static unsafe bool AreOrderCategorySetIteratorsEqual(std.akd.const_iterator* a, std.akd.const_iterator* _Right)
    {
        return TEqual(a, _Right);
    }

    /// <summary>end(): the iterator at the head.</summary>
    internal static unsafe std.akd.iterator* GetOrderCategorySetEnd(std.akd* a, std.akd.iterator* b)
    {
        return InitIteratorAt(b, (std.akw._Node*)THead(a), a);
    }

    internal static unsafe std.akw._Node* AllocateOrderCategorySetNodes(ulong _Count, int unused)
    {
        return (std.akw._Node*)AllocateElements(_Count, 48);
    }

    internal static unsafe void DestroyOrderCategorySetNode(std.akw._Node* node)
    {
    }

    internal static unsafe void DestroyOrderCategorySet(std.akd* a)
    {
        TreeTidy(a, 41, null);
        ResetAkr((std.akr*)a);
    }

    /// <summary>~_Container_base_aux_alloc_real: frees the aux block.</summary>
    internal static unsafe void ReleaseOrderCategorySetAux(std.alc* a)
    {
        ReleaseOwnedAux(a);
    }

    // ---- map<MTPA_OrdrTimeInForce, …> (ake, akx nodes) ----

    internal static unsafe std.aks* GetTimeInForceSetNodeValue(std.akx._Node* _Pnode)
    {
        return (std.aks*)((byte*)_Pnode + 24);
    }

    internal static unsafe std.akx._Node* FindTimeInForceSetLowerBound(std.ake* a, MTPA_OrdrTimeInForce* _Keyval)
    {
        return (std.akx._Node*)TreeLbound(a, 41, v => *(MTPA_OrdrTimeInForce*)v < *_Keyval);
    }

    internal static unsafe std.aks* GetTimeInForceSetIteratorValue(std.ake.const_iterator* a)
    {
        return GetTimeInForceSetNodeValue(*(std.akx._Node**)((byte*)a + 8));
    }

    internal static unsafe std.ake.const_iterator* ConstructTimeInForceSetIterator(std.ake.const_iterator* a, std.akx._Node* _Pnode, std.ake* _Plist)
    {
        InitIterator(a, _Pnode, _Plist);
        return a;
    }

    internal static unsafe std.akx._Node** GetTimeInForceSetHead(std.ake* a)
    {
        return (std.akx._Node**)THead(a);
    }

    internal static unsafe void IncrementTimeInForceSetIterator(std.ake.const_iterator* a)
    {
        TreeStep(a, 41, true);
    }

    internal static unsafe void DecrementTimeInForceSetIterator(std.ake.const_iterator* a)
    {
        TreeStep(a, 41, false);
    }

    internal static unsafe sbyte* GetTimeInForceSetNilFlag(std.akx._Node* _Pnode)
    {
        return (sbyte*)_Pnode + 41;
    }

    internal static unsafe std.akx._Node** GetTimeInForceSetRightLink(std.akx._Node* _Pnode)
    {
        return (std.akx._Node**)((byte*)_Pnode + 16);
    }

    internal static unsafe bool AreTimeInForceSetIteratorsEqual(std.ake.const_iterator* a, std.ake.const_iterator* _Right)
    {
        return TEqual(a, _Right);
    }

    internal static unsafe std.ake.iterator* GetTimeInForceSetEnd(std.ake.iterator* a, std.akj* c)
    {
        return InitIteratorFromNode(a, (std.akx._Node*)THead(c), (std.ake*)c);
    }

    internal static unsafe std.akx._Node* AllocateTimeInForceSetNodes(ulong _Count, int unused)
    {
        return (std.akx._Node*)AllocateElements(_Count, 48);
    }

    internal static unsafe void DestroyTimeInForceSetNode(std.akx._Node* node)
    {
    }

    internal static unsafe void DestroyTimeInForceSet(std.ake* a)
    {
        TreeTidy(a, 41, null);
        ResetAkt((std.akt*)a);
    }

    internal static unsafe void ReleaseTimeInForceSetAux(std.ale* a)
    {
        ReleaseOwnedAux(a);
    }

    // ---- OrderedList (map keyed by uint, 48-byte values, aaz = NodePointerBase nodes) ----

    internal static unsafe std.aad* GetOrderedListIteratorValue(std.OrderedList.const_iterator* a)
    {
        return GetOrderedListNodeValue(*(std.aaz._Node**)((byte*)a + 8));
    }

    internal static unsafe std.aad* GetOrderedListNodeValue(std.aaz._Node* _Pnode)
    {
        return (std.aad*)((byte*)_Pnode + 24);
    }

    internal static unsafe std.NodePointerBase._Node* FindOrderedListLowerBound(std.OrderedList* a, uint* _Keyval)
    {
        return (std.NodePointerBase._Node*)TreeLbound(a, 73, v => *(uint*)v < *_Keyval);
    }

    internal static unsafe std.OrderedList.const_iterator* ConstructOrderedListIterator(std.OrderedList.const_iterator* a, std.NodePointerBase._Node* _Pnode, std.OrderedList* _Plist)
    {
        InitIterator(a, _Pnode, _Plist);
        return a;
    }

    /// <summary>equal_range: the lower- and upper-bound iterators, written into the pair.</summary>
    internal static unsafe std.abj* GetOrderedListEqualRange(std.OrderedList* a, std.abj* b, uint* _Keyval)
    {
        InitIterator(b, (void*)TreeLbound(a, 73, v => *(uint*)v < *_Keyval), a);
        InitIterator((byte*)b + 16, (void*)TreeLbound(a, 73, v => *(uint*)v <= *_Keyval), a);
        return b;
    }

    internal static unsafe void DecrementOrderedListIterator(std.OrderedList.const_iterator* a)
    {
        TreeStep(a, 73, false);
    }

    internal static unsafe std.aaz._Node* AllocateOrderedListNodes(ulong _Count, int unused)
    {
        return (std.aaz._Node*)AllocateElements(_Count, 80);
    }

    // ---- ListContainer2 (map keyed by uint, 48-byte values, aba = NodeHeadBase nodes) ----

    internal static unsafe std.aaq* lei(std.ListContainer2.const_iterator* a)
    {
        return lbx(*(std.aba._Node**)((byte*)a + 8));
    }

    internal static unsafe std.aaq* lbx(std.aba._Node* _Pnode)
    {
        return (std.aaq*)((byte*)_Pnode + 24);
    }

    internal static unsafe std.NodeHeadBase._Node* lcb(std.ListContainer2* a, uint* _Keyval)
    {
        return (std.NodeHeadBase._Node*)TreeLbound(a, 73, v => *(uint*)v < *_Keyval);
    }

    internal static unsafe void lgi(std.ListContainer2.const_iterator* a)
    {
        TreeStep(a, 73, true);
    }

    internal static unsafe std.aba._Node* lli(ulong _Count, int unused)
    {
        return (std.aba._Node*)AllocateElements(_Count, 80);
    }

    // ---- DequeContainer (set<uint>, abb = NodeTailBase nodes) ----

    internal static unsafe uint* GetDequeNodeValue(std.abb._Node* _Pnode)
    {
        return (uint*)((byte*)_Pnode + 24);
    }

    internal static unsafe uint* GetDequeIteratorValue(std.DequeContainer.const_iterator* a)
    {
        return GetDequeNodeValue(*(std.abb._Node**)((byte*)a + 8));
    }

    internal static unsafe void IncrementDequeIterator(std.DequeContainer.const_iterator* a)
    {
        TreeStep(a, 29, true);
    }

    internal static unsafe bool AreDequeIteratorsEqual(std.DequeContainer.const_iterator* a, std.DequeContainer.const_iterator* _Right)
    {
        return TEqual(a, _Right);
    }

    internal static unsafe std.abb._Node* AllocateDequeNodes(ulong _Count, int unused)
    {
        return (std.abb._Node*)AllocateElements(_Count, 32);
    }

    /// <summary>boost::begin for the foreach range.</summary>
    internal static unsafe std.DequeContainer.iterator* GetDequeRangeBegin(std.DequeContainer.iterator* a, std.zs* r)
    {
        return BeginDequeIterator((std.DequeContainer*)r, a);
    }

    /// <summary>boost::end for the foreach range.</summary>
    internal static unsafe std.DequeContainer.iterator* GetDequeRangeEnd(std.DequeContainer.iterator* a, std.zs* r)
    {
        return InitDequeIteratorAt(a, (std.NodeTailBase._Node*)THead(r), (std.DequeContainer*)r);
    }

    // ---- CColorPairs: map<eColorType, COLORREF> (ax, wm nodes) ----

    internal static unsafe std.wm._Node* AllocateColorPairsTreeNodes(ulong _Count, std.wm._Node* unused)
    {
        return (std.wm._Node*)AllocateElements(_Count, 40);
    }

    internal static unsafe std.vf* ConstructColorPairsTree(std.vf* a)
    {
        TConstruct(a, 40, 33);
        return a;
    }

    /// <summary>Sets the colour kept for the colour type (map operator[]).</summary>
    internal static unsafe void SetColorPairsColor(WTLControls.CColorPairs* a, WTLControls.eColorType type, uint clr)
    {
        byte* node = TFindOrInsert(a, 33, 40, v => *(WTLControls.eColorType*)v < type, v => type < *(WTLControls.eColorType*)v, v => *(WTLControls.eColorType*)v = type);
        *(uint*)(node + 28) = clr;
    }

    // ---- ATL / WTL windows ----

    internal static unsafe ATL.CWindow* AssignWindowHandle(ATL.CWindow* a, HWND__* hWnd)
    {
        *(HWND__**)a = hWnd;
        return a;
    }

    /// <summary>CWindowImplRoot constructor: no window, no thunk yet, no current message, state 0.</summary>
    private static unsafe byte* WndConstruct(void* a, bool withSuperProc)
    {
        var b = (byte*)a;
        memset(b + 8, 0, 56);
        if (withSuperProc) *(long*)(b + 64) = (long)DefWindowProcAddress;
        return b;
    }

    internal static unsafe ATL.vj* ResetVj(ATL.vj* a)
    {
        return (ATL.vj*)WndConstruct(a, false);
    }

    internal static unsafe ATL.vh* ConstructWindowImplRoot(ATL.vh* a)
    {
        return (ATL.vh*)WndConstruct(a, false);
    }

    /// <summary>CWindowImplBaseT constructor: the super window procedure starts as DefWindowProc.</summary>
    internal static unsafe ATL.zo* ConstructCalendarWindowBase(ATL.zo* a)
    {
        return (ATL.zo*)WndConstruct(a, true);
    }

    internal static unsafe ATL.MapContainerBase* ConstructNumberEditWindowBase(ATL.MapContainerBase* a)
    {
        return (ATL.MapContainerBase*)WndConstruct(a, true);
    }

    /// <summary>~CWindowImplRoot: the thunk member frees its code block.</summary>
    internal static unsafe void FreeWindowImplThunk(ATL.vs* a)
    {
        FreeDynamicThunk((ATL.CDynamicStdCallThunk*)((byte*)a + 40));
    }

    /// <summary>CWindowImplBaseT::DefWindowProc(): the current message goes to the super window procedure.</summary>
    internal static unsafe long CallSuperWindowProc(ATL.MapContainerBase* a)
    {
        var b = (byte*)a;
        var msg = *(byte**)(b + 48);
        return msg == null ? 0 : CallWindowProcW(*(long*)(b + 64), *(HWND__**)(b + 8), *(uint*)(msg + 8), *(ulong*)(msg + 16), *(long*)(msg + 24));
    }

    /// <summary>CWindowImpl::SubclassWindow: the thunk becomes the window procedure, the old one the super procedure.</summary>
    private static unsafe int WndSubclass(void* a, HWND__* hWnd)
    {
        var b = (byte*)a;
        var thunk = (ATL.CDynamicStdCallThunk*)(b + 40);
        if (InitDynamicThunk(thunk, (ulong)(long)AtlWindowProcAddress, a) == 0) return 0;
        long super = SetWindowLongPtrW(hWnd, -4, (long)GetDynamicThunkAddress(thunk));
        if (super == 0) return 0;
        *(long*)(b + 64) = super;
        *(HWND__**)(b + 8) = hWnd;
        return 1;
    }

    private static readonly HostWndProc atlWindowProc = AtlWindowProc;
    private static readonly IntPtr AtlWindowProcAddress = Marshal.GetFunctionPointerForDelegate(atlWindowProc);

    /// <summary>
    /// CWindowImplBaseT::WindowProc, reached through the thunk with the object in place of the
    /// window: the message map (vtable slot 0, ProcessWindowMessage) runs first, the super window
    /// procedure takes what it leaves; WM_NCDESTROY unsubclasses and detaches the window.
    /// </summary>
    private static unsafe IntPtr AtlWindowProc(IntPtr pThis, uint uMsg, UIntPtr wParam, IntPtr lParam)
    {
        var b = (byte*)pThis;
        var hWnd = *(HWND__**)(b + 8);
        byte* msg = stackalloc byte[56];
        *(HWND__**)msg = hWnd;
        *(uint*)(msg + 8) = uMsg;
        *(ulong*)(msg + 16) = (ulong)wParam;
        *(long*)(msg + 24) = (long)lParam;
        *(int*)(msg + 48) = 1;
        long old = *(long*)(b + 48), result = 0;
        *(long*)(b + 48) = (long)msg;
        int handled = *(void**)b == null ? 0 : VtblFn<ProcessWindowMessageFn>(b, 0)(pThis, (IntPtr)hWnd, uMsg, wParam, lParam, &result, 0);
        *(long*)(b + 48) = old;
        if (handled == 0) result = CallWindowProcW(*(long*)(b + 64), hWnd, uMsg, (ulong)wParam, (long)lParam);
        if (uMsg == 0x82)
        {
            SetWindowLongPtrW(hWnd, -4, *(long*)(b + 64));
            *(HWND__**)(b + 8) = null;
        }
        return (IntPtr)result;
    }

    private unsafe delegate int ProcessWindowMessageFn(IntPtr pThis, IntPtr hWnd, uint uMsg, UIntPtr wParam, IntPtr lParam, long* lResult, uint dwMsgMapID);

    internal static unsafe int SubclassCalendarWindow(ATL.zo* a, HWND__* hWnd)
    {
        return WndSubclass(a, hWnd);
    }

    /// <summary>CWinTraits of CControlWinTraits (WS_CHILD | WS_VISIBLE | WS_CLIPCHILDREN | WS_CLIPSIBLINGS, no ex style).</summary>
    internal static uint GetControlWindowStyle(uint dwStyle)
    {
        return dwStyle == 0 ? 0x56000000u : dwStyle;
    }

    internal static uint GetControlWindowExStyle(uint dwExStyle)
    {
        return dwExStyle;
    }

    /// <summary>WTL _FixTrackMenuPopupX: a point on no monitor is pulled into the nearest one's work area.</summary>
    internal static unsafe int _FixTrackMenuPopupX(int x, int y)
    {
        if (MonitorFromPoint(x, y, 0) != 0) return x;
        nint near = MonitorFromPoint(x, y, 2);
        int* info = stackalloc int[10];
        info[0] = 40;
        if (near != 0 && GetMonitorInfoW(near, info) != 0) x = x < info[5] ? info[5] : x > info[7] ? info[7] : x;
        return x;
    }

    private static int themingSupported = -1;

    /// <summary>WTL CTheme::IsThemingSupported: uxtheme.dll can be loaded (checked once).</summary>
    internal static unsafe bool IsThemingSupported()
    {
        if (themingSupported == -1)
        {
            fixed (char* name = "uxtheme.dll")
            {
                HINSTANCE__* module = LoadLibraryW(name);
                themingSupported = module != null ? 1 : 0;
                if (module != null) FreeLibrary(module);
            }
        }
        return themingSupported == 1;
    }

    // ---- Buttons (CButtonST) ----

    internal static unsafe WTLControls.CColorPairs* GetButtonColorPairs(CButtonST* a)
    {
        return (WTLControls.CColorPairs*)((byte*)a + 72);
    }

    /// <summary>Sets the button's style flags and returns the previous ones.</summary>
    internal static unsafe uint SetButtonStyleFlags(CButtonST* a, uint dwStyle)
    {
        var flags = (uint*)((byte*)a + 104);
        uint previous = *flags;
        *flags = dwStyle;
        return previous;
    }

    /// <summary>Subclasses the button, then makes it owner-drawn (BS_OWNERDRAW in BS_TYPEMASK, SWP_FRAMECHANGED).</summary>
    internal static unsafe int SubclassButtonAsOwnerDraw(CButtonST* a, HWND__* hWnd)
    {
        int result = WndSubclass(a, hWnd);
        if (result != 0) ModifyWindowStyle((ATL.CWindow*)((byte*)a + 8), 0xF, 0xB, 0x20);
        return result;
    }

    /// <summary>Repaints the button now (RDW_INVALIDATE | RDW_UPDATENOW).</summary>
    internal static unsafe void RedrawButtonNow(WTL.ButtonBaseCore* a)
    {
        RedrawWindowRegion((ATL.CWindow*)((byte*)a + 8), null, null, 0x101);
    }

    // ---- Number editor ----

    /// <summary>
    /// Steps the number shown by delta units of its last displayed digit: a key gives ±1, the mouse
    /// wheel its delta in notches of 120 (WHEEL_DELTA).
    /// </summary>
    internal static unsafe void StepNumberEditValue(WTLControls.NumberEditors.CNumberEditCtrl* a, int delta, bool byKey)
    {
        var hWnd = *(HWND__**)((byte*)a + 8);
        int steps = byKey ? delta : delta / 120, length = GetWindowTextLengthW((nint)hWnd);
        if (steps == 0) return;
        char* buffer = stackalloc char[length + 1];
        GetWindowTextW((nint)hWnd, buffer, length + 1);
        string text = new string(buffer).Trim();
        decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal value);
        int point = text.IndexOf('.'), decimals = point < 0 ? 0 : text.Length - point - 1;
        value += steps / (decimal)Math.Pow(10, decimals);
        fixed (char* result = value.ToString("F" + decimals, CultureInfo.InvariantCulture)) SendMessage(hWnd, 12, 0, (long)result);
    }

    // ---- Calendars (date-time pickers) ----

    /// <summary>After subclassing, limits the picker to the dates tsDateTime holds (days 2..65380).</summary>
    internal static unsafe void LimitCalendarDateRange(WTLControls.CActualCalendar* a)
    {
        ushort* range = stackalloc ushort[16];
        DayToSystemTime(2, range);
        DayToSystemTime(65380, range + 8);
        SetDateTimePickerRange((WTL.aal*)((byte*)a + 8), 3, (_SYSTEMTIME*)range);
    }

    /// <summary>DTN_DATETIMECHANGE: a valid picked date is kept as the calendar's value.</summary>
    internal static unsafe void StorePickedCalendarDate(WTLControls.CActualCalendar* a)
    {
        ushort* st = stackalloc ushort[8];
        if (GetDateTimePickerValue((WTL.aal*)((byte*)a + 8), (_SYSTEMTIME*)st) == 0) SetDateTimeFromSystemTime((tsDateTime.SDateTime*)((byte*)a + 72), (_SYSTEMTIME*)st);
    }

    /// <summary>Good-till-date: the earliest date that can be picked is today.</summary>
    internal static unsafe void LimitGtdCalendarFromToday(WTLControls.CGTDCalendar* a)
    {
        ushort* range = stackalloc ushort[16];
        GetLocalTime((_SYSTEMTIME*)range);
        DayToSystemTime(65380, range + 8);
        SetDateTimePickerRange((WTL.aal*)((byte*)a + 8), 3, (_SYSTEMTIME*)range);
    }

    // ---- Order confirmation dialog ----

    /// <summary>CDialogImpl::EndDialog.</summary>
    internal static unsafe int EndDialogWithCode(ATL.zr* a, ushort nRetCode)
    {
        return EndDialog(*(HWND__**)((byte*)a + 8), nRetCode);
    }

    /// <summary>Shows (SW_SHOW) or hides (SW_HIDE) the dialog's control with the id.</summary>
    internal static unsafe void ShowLayoutControl(ForexBoard.COrderConfirmationDlg.CCtrlsLayout* a, uint id, int show)
    {
        ShowWindow(GetDlgItem(*(HWND__**)a, (int)id), show != 0 ? 5 : 0);
    }

    /// <summary>Order type selector (218) changed: the layout of the category picked there is applied.</summary>
    internal static unsafe void ApplySelectedOrderCategory(ForexBoard.COrderConfirmationDlg* a)
    {
        var dialog = *(HWND__**)((byte*)a + 8);
        var combo = GetDlgItem(dialog, 218);
        int selected = (int)SendMessage(combo, 0x147, 0, 0);
        ApplyOrderCategoryLayout((ForexBoard.COrderConfirmationDlg.CCtrlsLayout*)&dialog, (MTPA_OrdrCtgry)(int)GetItemData((WTL.ahc*)&combo, selected));
    }

    /// <summary>Repaints the dialog and its controls after a change (RDW_INVALIDATE | RDW_ERASE | RDW_ALLCHILDREN | RDW_UPDATENOW).</summary>
    internal static unsafe void RedrawOrderDialog(ForexBoard.COrderConfirmationDlg* a)
    {
        RedrawWindowRegion((ATL.CWindow*)((byte*)a + 8), null, null, 0x185);
    }

    /// <summary>Time-in-force selector (221) changed: the dialog is repainted to show it.</summary>
    internal static unsafe void OnTimeInForceChanged(ForexBoard.COrderConfirmationDlg* a)
    {
        RedrawOrderDialog(a);
    }

    // ---- COM pointers and IIDs ----

    /// <summary>~_com_ptr_t&lt;IQtyCalculatorWnd&gt;.</summary>
    internal static unsafe void ReleaseQtyCalculatorWndPtr(aaj* a)
    {
        ComSlotRelease(a);
    }

    /// <summary>~CComPtr&lt;IMCPropertyContext&gt;.</summary>
    internal static unsafe void ReleasePropertyContextComPtr(ATL.akl* a)
    {
        ComSlotRelease(a);
    }

    /// <summary>
    /// __uuidof of a product interface that the code does not name: one stable name-based IID.
    /// </summary>
    internal static unsafe _GUID* lck()
    {
        return IidOf("Module1.lck");
    }

    // ---- Property dialog (CMCPropDSDllCaller) ----

    /// <summary>
    /// CMCPropDSDllCaller keeps the property-dialog library's entry point in its one slot (zeroed by
    /// ResetDllCaller), finds it on first use and calls the library through it.
    /// </summary>
    internal static unsafe int CallPropertyDialog(CMCPropDSDllCaller* a, HWND__* hwndParent)
    {
        if (*(IntPtr*)a == IntPtr.Zero) *(IntPtr*)a = MCPropDSShowPropertyDialogAddress;
        return Marshal.GetDelegateForFunctionPointer<MCPropDSShowPropertyDialogFn>(*(IntPtr*)a)((IntPtr)hwndParent);
    }

    // ---- GDI+ bitmap resources (System.Drawing stands in for GDI+) ----

    /// <summary>Gdiplus::Image destructor (GdipDisposeImage).</summary>
    internal static unsafe void DisposeGdiplusImage(Gdiplus.Image* a)
    {
        var handle = (IntPtr*)((byte*)a + 8);
        if (*handle == IntPtr.Zero) return;
        var image = GCHandle.FromIntPtr(*handle);
        ((IDisposable)image.Target).Dispose();
        image.Free();
        *handle = IntPtr.Zero;
    }

    /// <summary>
    /// CGdiPlusBitmapResource::Load(pName, pType, hInst) with the name as a resource pointer
    /// (MAKEINTRESOURCE): the old bitmap goes, then the resource is found and decoded. Missing or
    /// unreadable art leaves a blank 16 x 16 placeholder in m_pBitmap and returns false.
    /// </summary>
    internal static unsafe bool LoadBitmapResource(CGdiPlusBitmapResource* a, ulong pName, char* pType, HINSTANCE__* hInst)
    {
        var slot = (byte**)((byte*)a + 8);
        if (*slot != null)
        {
            DisposeGdiplusImage((Gdiplus.Image*)*slot);
            delete(*slot);
        }
        HRSRC__* resource = FindResourceW(hInst, pName, (long)pType);
        uint size = resource == null ? 0 : SizeofResource(hInst, resource);
        var data = size == 0 ? null : (byte*)LockResource(LoadResource(hInst, resource));
        System.Drawing.Bitmap bitmap = null;
        if (data != null)
        {
            try
            {
                using (var stream = new UnmanagedMemoryStream(data, size))
                using (var decoded = new System.Drawing.Bitmap(stream)) bitmap = new System.Drawing.Bitmap(decoded);
            }
            catch (ArgumentException)
            {
            }
        }
        *slot = (byte*)@new(24);
        *(long*)*slot = 0;
        *(IntPtr*)(*slot + 8) = GCHandle.ToIntPtr(GCHandle.Alloc(bitmap ?? new System.Drawing.Bitmap(16, 16)));
        *(int*)(*slot + 16) = 0;
        return bitmap != null;
    }
}
