// The members that Module1.SymbolStorage.cs and Module1.SessionsAndHost.cs call: the symbol storage
// and its int-keyed maps std.ExchangeMap/vs/vu, the sessions map std.SessionsMap, the
// raw_symbol_info vector, the date helpers, the CString and _bstr_t pieces, the COM holders with
// their IIDs and COM maps, and the bound call on the data-loader host.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using PowerLanguage.PLDataLoader.Native;
using PowerLanguage.PLDataLoader.Native.details;
using tsDateTime;

internal unsafe partial class Module1
{
    // ---- symbol storage ----

    /// <summary>
    /// CSymbolStorageImpl: the raw_symbol_info vector at 0, then the maps vw (exchange id → name) at
    /// 40, vx at 72 and vy at 104, destroyed in the reverse order by DestroySymbolStorage.
    /// </summary>
    internal static unsafe void iby(CSymbolStorageImpl* a)
    {
        ibl((vy*)((byte*)a + 104));
    }

    internal static unsafe void ibz(CSymbolStorageImpl* a)
    {
        ibk((vx*)((byte*)a + 72));
    }

    internal static unsafe void DestroySymbolStorageExchangeMap(CSymbolStorageImpl* a)
    {
        DestroyExchangeMap((vw*)((byte*)a + 40));
    }

    /// <summary>
    /// ~vector&lt;raw_symbol_info&gt;: destroys the records, frees the block, then the aux base.
    /// The vector holds its aux pointer at 0 and _Myfirst, _Mylast, _Myend at 16, 24, 32.
    /// </summary>
    internal static unsafe void DestroySymbolStorageSymbolInfos(CSymbolStorageImpl* a)
    {
        long* v = (long*)a;
        if (v[2] != 0)
        {
            for (long p = v[2]; p != v[3]; p += 96)
            {
                DestroyRawSymbolInfo(null, (raw_symbol_info*)p);
            }
            DeallocateRawSymbolInfos(null, (raw_symbol_info*)v[2], (ulong)((v[4] - v[2]) / 96));
        }
        v[2] = v[3] = v[4] = 0;
        DestroyRawSymbolInfoVectorValueBase((std.wj*)a);
    }

    /// <summary>
    /// The id of the named exchange: the key of the first entry of the exchange map whose name
    /// matches exactly, or 0 when none does.
    /// </summary>
    internal static unsafe int FindExchangeIdByName(CSymbolStorageImpl* a, string exchange)
    {
        std.ExchangeMap* map = (std.ExchangeMap*)((byte*)a + 40);
        long* it = stackalloc long[2];
        for (BeginExchangeMapIterator(map, (std.ExchangeMap.iterator*)it); it[1] != *(long*)((byte*)map + 16); IncrementExchangeMapIterator((std.ExchangeMap.iterator*)it))
        {
            std.wd* entry = GetExchangeMapIteratorValue((std.ExchangeMap.iterator*)it);
            if (ConvertBstrToString((_bstr_t*)((byte*)entry + 8)) == exchange)
            {
                return *(int*)entry;
            }
        }
        return 0;
    }

    internal static unsafe void DestroyDataFeedAndNameKey(by_df_and_name* a)
    {
        // by_df_and_name: the data feed (by_data_feed) at 0 and the name at 8.
        DestroyBstr((_bstr_t*)((byte*)a + 8));
        DestroyDataFeedKey((by_data_feed*)a);
    }

    /// <summary>
    /// raw_symbol_info (96 bytes): four _bstr_t (data feed, name, exchange, description at 0, 8,
    /// 16, 24) and 64 bytes of plain fields from 32. The copy shares the strings as _bstr_t's does.
    /// </summary>
    internal static unsafe raw_symbol_info* CopyRawSymbolInfo(raw_symbol_info* a, raw_symbol_info* b)
    {
        for (int i = 0; i < 4; i++)
        {
            InitBstrFromCopy((_bstr_t*)((long*)a + i), (_bstr_t*)((long*)b + i));
        }
        Buffer.MemoryCopy((byte*)b + 32, (byte*)a + 32, 64, 64);
        return a;
    }

    internal static unsafe void FreeRawSymbolInfoStrings(raw_symbol_info* a)
    {
        for (int i = 3; i >= 0; i--)
        {
            DestroyBstr((_bstr_t*)((long*)a + i));
        }
    }

    // ---- the int-keyed maps ExchangeMap / vs / vu and the SessionsMap (VC9 _Tree) ----

    /// <summary>
    /// The VC9 _Tree layout of these maps: the map holds its aux pointer at 0, the head node at 16
    /// and the size at 24. A node holds _Left, _Parent, _Right at 0, 8, 16 and the value from 24,
    /// then _Color and _Isnil. An iterator holds the aux pointer at 0 and the node at 8. The value
    /// sizes come from the allocators' max_size: ExchangeMap int → _bstr_t (16), vs int → int (8), vu
    /// int → 24 plain bytes (32), SessionsMap _bstr_t → intrusive_ptr&lt;sessions_sink&gt; (16).
    /// </summary>
    const int ExchangeMapNil = 41, VsNil = 33, VuNil = 57, SessionsMapNil = 41;

    static bool TreeIsNil(long node, int nil)
    {
        return ((byte*)node)[nil] != 0;
    }

    /// <summary>
    /// _Inc (forward) and _Dec of a tree iterator: the extreme node of the subtree on that side, or
    /// the first parent reached from the other side. --end() gives the rightmost node.
    /// </summary>
    static void TreeStep(void* iterator, int nil, bool forward)
    {
        long* it = (long*)iterator;
        long p = it[1], q;
        int near = forward ? 2 : 0, far = 2 - near;
        if (TreeIsNil(p, nil))
        {
            if (!forward)
            {
                it[1] = ((long*)p)[2];
            }
            return;
        }
        if (!TreeIsNil(((long*)p)[near], nil))
        {
            for (p = ((long*)p)[near]; !TreeIsNil(((long*)p)[far], nil); p = ((long*)p)[far])
            {
            }
            it[1] = p;
            return;
        }
        while (!TreeIsNil(q = ((long*)p)[1], nil) && p == ((long*)q)[near])
        {
            p = q;
        }
        it[1] = q;
    }

    /// <summary>
    /// _Lbound: the leftmost node whose key is not less than the searched one (nodeLess tells,
    /// given a node's value, whether its key is less), or the head when there is none. Given
    /// whether a node's key is not greater, it is _Ubound: the first node whose key is greater.
    /// </summary>
    static long TreeLbound(void* map, int nil, Func<IntPtr, bool> nodeLess)
    {
        long head = *(long*)((byte*)map + 16), where = head, p = ((long*)head)[1];
        while (!TreeIsNil(p, nil))
        {
            if (nodeLess((IntPtr)(p + 24)))
            {
                p = ((long*)p)[2];
            }
            else
            {
                where = p;
                p = ((long*)p)[0];
            }
        }
        return where;
    }

    /// <summary>
    /// _Tidy: erases every node (destroy, when given, runs on each node before it is freed), frees
    /// the head and leaves the map with no head and size 0.
    /// </summary>
    static void TreeTidy(void* map, int nil, Action<IntPtr> destroy)
    {
        long* m = (long*)map;
        TreeErase(((long*)m[2])[1], nil, destroy);
        delete((void*)m[2]);
        m[2] = m[3] = 0;
    }

    static void TreeErase(long root, int nil, Action<IntPtr> destroy)
    {
        for (long p = root; !TreeIsNil(p, nil); root = p)
        {
            TreeErase(((long*)p)[2], nil, destroy);
            p = ((long*)p)[0];
            destroy?.Invoke((IntPtr)root);
            delete((void*)root);
        }
    }

    /// <summary>
    /// _Allocate: storage for count elements of size bytes; a count whose size overflows throws as
    /// bad_alloc does.
    /// </summary>
    static void* AllocateElements(ulong count, ulong size)
    {
        if (count > 0 && ulong.MaxValue / count < size)
        {
            throw new OutOfMemoryException();
        }
        return @new(count * size);
    }

    internal static unsafe std.wq._Node** GetExchangeMapHead(std.ExchangeMap* a)
    {
        return *(std.wq._Node***)((byte*)a + 16);
    }

    internal static unsafe std.wr._Node** imc(std.vs* a)
    {
        return *(std.wr._Node***)((byte*)a + 16);
    }

    internal static unsafe std.ws._Node** imo(std.vu* a)
    {
        return *(std.ws._Node***)((byte*)a + 16);
    }

    internal static unsafe sbyte* GetExchangeMapNodeIsNil(std.wq._Node** _Pnode)
    {
        return (sbyte*)_Pnode + ExchangeMapNil;
    }

    internal static unsafe sbyte* ije(std.wr._Node** _Pnode)
    {
        return (sbyte*)_Pnode + VsNil;
    }

    internal static unsafe sbyte* ijw(std.ws._Node** _Pnode)
    {
        return (sbyte*)_Pnode + VuNil;
    }

    internal static unsafe std.wq._Node** GetExchangeMapNodeRightLink(std.wq._Node* _Pnode)
    {
        return (std.wq._Node**)_Pnode + 2;
    }

    internal static unsafe std.wr._Node** ijh(std.wr._Node* _Pnode)
    {
        return (std.wr._Node**)_Pnode + 2;
    }

    internal static unsafe std.ws._Node** ijz(std.ws._Node* _Pnode)
    {
        return (std.ws._Node**)_Pnode + 2;
    }

    internal static unsafe std.wd* GetExchangeMapNodeValue(std.wq._Node* _Pnode)
    {
        return (std.wd*)((byte*)_Pnode + 24);
    }

    internal static unsafe std.xm* iji(std.wr._Node* _Pnode)
    {
        return (std.xm*)((byte*)_Pnode + 24);
    }

    internal static unsafe std.xv* ika(std.ws._Node* _Pnode)
    {
        return (std.xv*)((byte*)_Pnode + 24);
    }

    internal static unsafe std.wq._Node* FindExchangeMapLowerBoundNode(std.ExchangeMap* a, int* _Keyval)
    {
        long key = (long)_Keyval;
        return (std.wq._Node*)TreeLbound(a, ExchangeMapNil, v => IsIntKeyLess(null, (int*)v, (int*)key));
    }

    internal static unsafe std.wr._Node* ijq(std.vs* a, int* _Keyval)
    {
        long key = (long)_Keyval;
        return (std.wr._Node*)TreeLbound(a, VsNil, v => IsIntKeyLess(null, (int*)v, (int*)key));
    }

    internal static unsafe std.ws._Node* iki(std.vu* a, int* _Keyval)
    {
        long key = (long)_Keyval;
        return (std.ws._Node*)TreeLbound(a, VuNil, v => IsIntKeyLess(null, (int*)v, (int*)key));
    }

    internal static unsafe std.ExchangeMap.const_iterator* InitExchangeMapConstIteratorAt(std.ExchangeMap.const_iterator* a, std.wq._Node* _Pnode, std.ExchangeMap* _Plist)
    {
        return (std.ExchangeMap.const_iterator*)InitIterator(a, _Pnode, _Plist);
    }

    internal static unsafe std.vs.const_iterator* ikv(std.vs.const_iterator* a, std.wr._Node* _Pnode, std.vs* _Plist)
    {
        return (std.vs.const_iterator*)InitIterator(a, _Pnode, _Plist);
    }

    internal static unsafe std.vu.const_iterator* ila(std.vu.const_iterator* a, std.ws._Node* _Pnode, std.vu* _Plist)
    {
        return (std.vu.const_iterator*)InitIterator(a, _Pnode, _Plist);
    }

    internal static unsafe std.wd* GetExchangeMapIteratorNodeValue(std.ExchangeMap.const_iterator* a)
    {
        return GetExchangeMapNodeValue(((std.wq._Node**)a)[1]);
    }

    internal static unsafe std.xm* ikw(std.vs.const_iterator* a)
    {
        return iji(((std.wr._Node**)a)[1]);
    }

    internal static unsafe std.xv* ilb(std.vu.const_iterator* a)
    {
        return ika(((std.ws._Node**)a)[1]);
    }

    internal static unsafe bool AreEqualExchangeMapIterators(std.ExchangeMap.const_iterator* a, std.ExchangeMap.const_iterator* _Right)
    {
        return TEqual(a, _Right);
    }

    internal static unsafe bool ihq(std.vs.const_iterator* a, std.vs.const_iterator* _Right)
    {
        return TEqual(a, _Right);
    }

    internal static unsafe bool ihu(std.vu.const_iterator* a, std.vu.const_iterator* _Right)
    {
        return TEqual(a, _Right);
    }

    /// <summary>
    /// StepExchangeMapIteratorBackward/ine/ini are the const_iterator's --, StepExchangeMapIteratorForward/ind/inh its ++ (the one that the iterator's own
    /// operator, and so the erase loop, reaches).
    /// </summary>
    internal static unsafe std.ExchangeMap.const_iterator* StepExchangeMapIteratorBackward(std.ExchangeMap.const_iterator* a)
    {
        TreeStep(a, ExchangeMapNil, false);
        return a;
    }

    internal static unsafe std.ExchangeMap.const_iterator* StepExchangeMapIteratorForward(std.ExchangeMap.const_iterator* a)
    {
        TreeStep(a, ExchangeMapNil, true);
        return a;
    }

    internal static unsafe std.vs.const_iterator* ine(std.vs.const_iterator* a)
    {
        TreeStep(a, VsNil, false);
        return a;
    }

    internal static unsafe std.vs.const_iterator* ind(std.vs.const_iterator* a)
    {
        TreeStep(a, VsNil, true);
        return a;
    }

    internal static unsafe std.vu.const_iterator* ini(std.vu.const_iterator* a)
    {
        TreeStep(a, VuNil, false);
        return a;
    }

    internal static unsafe std.vu.const_iterator* inh(std.vu.const_iterator* a)
    {
        TreeStep(a, VuNil, true);
        return a;
    }

    internal static unsafe std.wq._Node* AllocateExchangeMapNodeArray(ulong _Count, long __unnamed001)
    {
        return (std.wq._Node*)AllocateElements(_Count, 48);
    }

    internal static unsafe std.wr._Node* iqi(ulong _Count, long __unnamed001)
    {
        return (std.wr._Node*)AllocateElements(_Count, 40);
    }

    internal static unsafe std.ws._Node* iqm(ulong _Count, long __unnamed001)
    {
        return (std.ws._Node*)AllocateElements(_Count, 64);
    }

    internal static unsafe void DestroyExchangeMapNodeValue(std.wq._Node* a)
    {
        // The value pair<const int, _bstr_t>: only the name needs destroying.
        DestroyBstr((_bstr_t*)((byte*)a + 32));
    }

    internal static unsafe void ReleaseExchangeMap(std.ExchangeMap* a)
    {
        TreeTidy(a, ExchangeMapNil, n => DestroyExchangeMapNode(null, (std.wq._Node*)n));
        DestroyExchangeMapValueBase((std.wk*)a);
    }

    internal static unsafe void idr(std.vs* a)
    {
        TreeTidy(a, VsNil, n => ioa(null, (std.wr._Node*)n));
        iet((std.wl*)a);
    }

    internal static unsafe void idv(std.vu* a)
    {
        TreeTidy(a, VuNil, n => iog(null, (std.ws._Node*)n));
        ieu((std.wm*)a);
    }

    /// <summary>
    /// ~_Container_base_aux_alloc_real: frees the aux object whose pointer the container holds at 0.
    /// </summary>
    internal static unsafe void ReleaseExchangeMapAux(std.xe* a)
    {
        ReleaseOwnedAux(a);
    }

    internal static unsafe void igm(std.xn* a)
    {
        ReleaseOwnedAux(a);
    }

    internal static unsafe void igw(std.xw* a)
    {
        ReleaseOwnedAux(a);
    }

    internal static unsafe void ReleaseRawSymbolInfoVectorAux(std.ww* a)
    {
        ReleaseOwnedAux(a);
    }

    internal static unsafe std.SessionsMap.iterator* InitSessionsMapIteratorAt(std.SessionsMap.iterator* a, std.mu._Node* _Pnode, std.SessionsMap* _Plist)
    {
        return (std.SessionsMap.iterator*)InitIterator(a, _Pnode, _Plist);
    }

    internal static unsafe std.mn* GetSessionsMapNodeValue(std.mu._Node* _Pnode)
    {
        return (std.mn*)((byte*)_Pnode + 24);
    }

    internal static unsafe std.mn* GetSessionsMapIteratorNodeValue(std.SessionsMap.const_iterator* a)
    {
        return GetSessionsMapNodeValue(((std.mu._Node**)a)[1]);
    }

    internal static unsafe std.SessionsMap.const_iterator* StepSessionsMapIteratorForward(std.SessionsMap.const_iterator* a)
    {
        TreeStep(a, SessionsMapNil, true);
        return a;
    }

    internal static unsafe std.mu._Node* FindSessionsMapLowerBoundNode(std.SessionsMap* a, _bstr_t* _Keyval)
    {
        long key = (long)_Keyval;
        return (std.mu._Node*)TreeLbound(a, SessionsMapNil, v => BstrSortsBefore((_bstr_t*)v, (_bstr_t*)key));
    }

    internal static unsafe bool BstrSortsBefore(_bstr_t* a, _bstr_t* str)
    {
        return CompareBstrs(a, str) < 0;
    }

    internal static unsafe void ReleaseSessionsMap(std.SessionsMap* a)
    {
        // Each value is a session name and its sink holder; the map's aux object goes last.
        TreeTidy(a, SessionsMapNil, n =>
        {
            DestroySessionsSinkIntrusivePtr((boost.SessionsSinkIntrusivePtr*)((byte*)n + 32));
            DestroyBstr((_bstr_t*)((byte*)n + 24));
        });
        ReleaseOwnedAux(a);
    }

    // ---- vector<raw_symbol_info> and its iterators ({aux pointer, element pointer}) ----

    internal static unsafe raw_symbol_info* AllocateRawSymbolInfoArray(ulong _Count, long __unnamed001)
    {
        return (raw_symbol_info*)AllocateElements(_Count, 96);
    }

    internal static unsafe std.vq* InitRawSymbolInfoVectorConstIteratorAt(std.vq* a, raw_symbol_info* _Ptr, std._Container_base_aux* _Pvector)
    {
        return (std.vq*)InitIterator(a, _Ptr, _Pvector);
    }

    internal static unsafe std.vq* AdvanceRawSymbolInfoVectorConstIterator(std.vq* a, long _Off)
    {
        ((long*)a)[1] += _Off * 96;
        return a;
    }

    internal static unsafe bool AreEqualRawSymbolInfoVectorIterators(std.vq* a, std.vq* _Right)
    {
        return TEqual(a, _Right);
    }

    internal static unsafe raw_symbol_info* GetRawSymbolInfoVectorConstIteratorValue(std.vq* a)
    {
        return ((raw_symbol_info**)a)[1];
    }

    internal static unsafe std.vq* IncrementRawSymbolInfoVectorConstIterator(std.vq* a)
    {
        ((long*)a)[1] += 96;
        return a;
    }

    internal static unsafe void SetRawSymbolInfoVectorIteratorBase(std.vv* a, long _Right)
    {
        ((long*)a)[1] = _Right;
    }

    internal static unsafe raw_symbol_info* GetRawSymbolInfoVectorIteratorBase(std.vv* a)
    {
        return ((raw_symbol_info**)a)[1];
    }

    internal static unsafe raw_symbol_info* GetRawSymbolInfoVectorConstIteratorBase(std.vq* a)
    {
        return ((raw_symbol_info**)a)[1];
    }

    /// <summary>
    /// _Uninit_copy: copy-constructs [_First, _Last) at _Dest; if a copy throws, the records made so
    /// far are destroyed before the exception goes on.
    /// </summary>
    internal static unsafe raw_symbol_info* UninitializedCopyRawSymbolInfos(raw_symbol_info* _First, raw_symbol_info* _Last, raw_symbol_info* _Dest, std.wg* _Al)
    {
        byte* next = (byte*)_Dest, dest = next;
        try
        {
            for (byte* p = (byte*)_First; p != (byte*)_Last; p += 96, dest += 96)
            {
                ConstructRawSymbolInfo(_Al, (raw_symbol_info*)dest, (raw_symbol_info*)p);
            }
        }
        catch
        {
            for (; next != dest; next += 96)
            {
                DestroyRawSymbolInfo(_Al, (raw_symbol_info*)next);
            }
            throw;
        }
        return (raw_symbol_info*)dest;
    }

    internal static unsafe void SwapAuxContainerOwners(long _Left, long _Right)
    {
        // std::swap of the two _Aux_cont objects (each one container pointer).
        if (_Left != _Right)
        {
            long tmp = *(long*)_Left;
            *(long*)_Left = *(long*)_Right;
            *(long*)_Right = tmp;
        }
    }

    // ---- dates: SDateTime ticks are 100 ns from 0001-01-01; day 0 is 1899-12-30 ----

    internal static unsafe bool ConvertDateToDayNumber(TDate* aDate, int* aDays)
    {
        return DateToDayNumber(aDate, aDays);
    }

    /// <summary>
    /// The day number of a date (day 0 = 1899-12-30), as DateToDayNumber gives it; 0 for a date
    /// that it does not accept.
    /// </summary>
    internal static unsafe int GetDayNumberFromDateParts(int aDay, int aMonth, int aYear)
    {
        short* date = stackalloc short[] { (short)aYear, (short)aMonth, (short)aDay };
        int days = 0;
        DateToDayNumber((TDate*)date, &days);
        return days;
    }

    internal static unsafe SDateTime* SetTimeOfDayFromParts(SDateTime* a, int aHour, int aMinute, int aSecond, int aMilisecond)
    {
        SetDateTimeSecondOfDay(a, aHour * 3600 + aMinute * 60 + aSecond);
        return AddMilliseconds(a, aMilisecond);
    }

    // ---- ATL CString data ----

    /// <summary>
    /// CStringData: pStringMgr at 0, nDataLength at 8, nAllocLength at 12, nRefs at 16, the
    /// characters from 24. The string manager is an IAtlStringMgr: Allocate, Free, Reallocate,
    /// GetNilString and Clone in its vtable.
    /// </summary>
    internal static unsafe void* GetStringDataChars(CStringData* a)
    {
        return (byte*)a + 24;
    }

    delegate IntPtr StringMgrAllocate(IntPtr self, int nChars, int nCharSize);
    delegate void StringMgrFree(IntPtr self, IntPtr data);
    delegate IntPtr StringMgrClone(IntPtr self);

    internal static unsafe void ReleaseStringData(CStringData* a)
    {
        if (Interlocked.Decrement(ref ((int*)a)[4]) <= 0)
        {
            VtblFn<StringMgrFree>(*(void**)a, 1)(*(IntPtr*)a, (IntPtr)a);
        }
    }

    /// <summary>
    /// CloneData: shares the data when it is not locked and the manager's clone is the same manager,
    /// otherwise copies the characters and the terminator into new data from the clone.
    /// </summary>
    internal static unsafe CStringData* CloneStringData(CStringData* a)
    {
        IntPtr mgr = *(IntPtr*)a, clone = VtblFn<StringMgrClone>((void*)mgr, 4)(mgr);
        int* d = (int*)a;
        if (d[4] >= 0 && clone == mgr)
        {
            Interlocked.Increment(ref d[4]);
            return a;
        }
        CStringData* n = (CStringData*)VtblFn<StringMgrAllocate>((void*)clone, 0)(clone, d[2], 2);
        if (n == null)
        {
            ThrowOutOfMemoryError();
        }
        ((int*)n)[2] = d[2];
        CopyWideCharsUnchecked((char*)GetStringDataChars(n), (ulong)d[2] + 1, (char*)GetStringDataChars(a), d[2] + 1);
        return n;
    }

    internal static unsafe void SetSimpleStringLength(ATL.CSimpleStringT* a, int nLength)
    {
        SetAtlStringLength((ATL.CSimpleStringT*)a, nLength);
    }

    // ---- _bstr_t (Data_t: the BSTR at 0, the narrow copy at 8, the reference count at 16) ----

    static _bstr_t* NewBstrData(_bstr_t* a, char* wstr)
    {
        long* d = (long*)@new(24);
        d[0] = (long)wstr;
        d[1] = 0;
        d[2] = 1;
        *(long*)a = (long)d;
        return a;
    }

    internal static unsafe _bstr_t* InitBstrFromString(_bstr_t* a, string s)
    {
        fixed (char* p = s)
        {
            char* w = p == null ? null : SysAllocStringLen(p, (uint)s.Length);
            if (w == null && p != null)
            {
                _com_issue_error(-2147024882);
            }
            return NewBstrData(a, w);
        }
    }

    internal static unsafe void AttachRawBstr(_bstr_t* a, long s)
    {
        // Attach: the old data is released and the BSTR is taken over without a copy.
        ClearBstr(a);
        NewBstrData(a, (char*)s);
    }

    internal static unsafe void ClearBstr(_bstr_t* a)
    {
        FreeBstrIfSet(a);
    }

    internal static unsafe char** GetBstrDataAddress(long a)
    {
        return BstrDataChars((_bstr_t.Data_t*)a);
    }

    /// <summary>
    /// Data_t::Compare: the first differing character decides, else the shorter string sorts first.
    /// </summary>
    internal static unsafe int CompareBstrDataChars(long a, long str)
    {
        char* s = *(char**)a, t = *(char**)str;
        uint l1 = SysStringLen((long)s), l2 = SysStringLen((long)t);
        for (uint i = 0; i < l1 && i < l2; i++)
        {
            if (s[i] != t[i])
            {
                return s[i] - t[i];
            }
        }
        return l1 < l2 ? -1 : l1 == l2 ? 0 : 1;
    }

    // ---- COM: holders, IIDs, COM maps, type info ----

    /// <summary>
    /// The function in slot n of the vtable that the object at p starts with.
    /// </summary>
    static T VtblFn<T>(void* p, int slot) where T : class
    {
        return DelegateAt<T>((*(IntPtr**)p)[slot]);
    }

    /// <summary>
    /// A callable T for a function pointer. Mono hands back the delegate that a pointer was made
    /// from, whatever its type, so that one is rebound to T.
    /// </summary>
    static T DelegateAt<T>(IntPtr fn) where T : class
    {
        Delegate d = Marshal.GetDelegateForFunctionPointer(fn, typeof(T));
        return d as T ?? (T)(object)Delegate.CreateDelegate(typeof(T), d.Target, d.Method);
    }

    static void ComSlotAddRef(void* slot)
    {
        if (*(long*)slot != 0)
        {
            Marshal.AddRef((IntPtr)(*(long*)slot));
        }
    }

    static void ComSlotRelease(void* slot)
    {
        if (*(long*)slot != 0)
        {
            Marshal.Release((IntPtr)(*(long*)slot));
        }
    }

    /// <summary>
    /// _com_ptr_t::_QueryInterface: the slot takes p's iid interface (null on failure) after
    /// releasing what it held; a null p gives E_NOINTERFACE.
    /// </summary>
    static int ComSlotQuery(void* slot, void* p, _GUID* iid)
    {
        IntPtr q = IntPtr.Zero;
        int hr = -2147467262;
        if (p != null)
        {
            Guid g = *(Guid*)iid;
            hr = Marshal.QueryInterface((IntPtr)p, ref g, out q);
        }
        ComSlotRelease(slot);
        *(long*)slot = hr < 0 ? 0 : (long)q;
        return hr;
    }

    /// <summary>
    /// _com_ptr_t::CreateInstance: a local or remote server is created as IUnknown, run, then
    /// queried for iid; anything else is created for iid directly. The slot is null on failure.
    /// </summary>
    static int ComSlotCreate(void* slot, _GUID* clsid, IUnknown* pOuter, uint dwClsContext, _GUID* iid)
    {
        ComSlotRelease(slot);
        *(long*)slot = 0;
        int hr;
        if ((dwClsContext & 20) != 0)
        {
            void* unknown;
            hr = CoCreateInstance(clsid, pOuter, dwClsContext, IidOf("IUnknown", "00000000-0000-0000-C000-000000000046"), &unknown);
            if (hr >= 0)
            {
                hr = OleRun((IUnknown*)unknown);
                if (hr >= 0)
                {
                    Guid g = *(Guid*)iid;
                    hr = Marshal.QueryInterface((IntPtr)unknown, ref g, out IntPtr q);
                    *(long*)slot = (long)q;
                }
                Marshal.Release((IntPtr)unknown);
            }
        }
        else
        {
            hr = CoCreateInstance(clsid, pOuter, dwClsContext, iid, (void**)slot);
        }
        if (hr < 0)
        {
            *(long*)slot = 0;
        }
        return hr;
    }

    static readonly Dictionary<string, IntPtr> iidBlocks = new Dictionary<string, IntPtr>();

    /// <summary>
    /// __uuidof: one 16-byte block per interface, made once and kept. Public COM interfaces get
    /// their real IID. The product's own interfaces, whose IIDs are not known here, get a
    /// name-based GUID: the MD5 of the interface name in UTF-8 with the version-3 and RFC 4122
    /// variant bits set.
    /// </summary>
    static _GUID* IidOf(string name, string known = null)
    {
        lock (iidBlocks)
        {
            if (!iidBlocks.TryGetValue(name, out IntPtr p))
            {
                byte[] h = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(name));
                h[7] = (byte)(h[7] & 15 | 48);
                h[8] = (byte)(h[8] & 63 | 128);
                p = Marshal.AllocHGlobal(16);
                *(Guid*)p = known != null ? new Guid(known) : new Guid(h);
                iidBlocks[name] = p;
            }
            return (_GUID*)p;
        }
    }

    internal static unsafe _GUID* GetUuidOfTable()
    {
        return IidOf("ItsTable");
    }

    internal static unsafe _GUID* GetUuidOfQmStorage()
    {
        return IidOf("IqmStorage");
    }

    internal static unsafe _GUID* GetUuidOfRequest()
    {
        return IidOf("ItsRequest");
    }

    internal static unsafe _GUID* GetUuidOfField()
    {
        return IidOf("ItsField");
    }

    internal static unsafe _GUID* GetUuidOfStorageNotify()
    {
        return IidOf("IqmStorageNotify");
    }

    internal static unsafe _GUID* GetUuidOfDispatch()
    {
        return IidOf("IDispatch", "00020400-0000-0000-C000-000000000046");
    }

    internal static unsafe _GUID* GetUuidOfDictionary()
    {
        return IidOf("IqmDictionary");
    }

    internal static unsafe _GUID* GetUuidOfExpirationCalculator()
    {
        return IidOf("IqmExpirationDateCalculator");
    }

    static IntPtr sinkMap, sessionsSinkMap;

    /// <summary>
    /// An ATL COM map of simple entries (IID, offset 0, _ATL_SIMPLEMAPENTRY) ended by a null entry,
    /// 24 bytes an entry, built once.
    /// </summary>
    static ATL._ATL_INTMAP_ENTRY* SimpleComMap(ref IntPtr map, params IntPtr[] iids)
    {
        lock (iidBlocks)
        {
            if (map == IntPtr.Zero)
            {
                long* e = (long*)Marshal.AllocHGlobal(24 * (iids.Length + 1));
                for (int i = 0; i <= iids.Length; i++)
                {
                    e[3 * i] = i < iids.Length ? (long)iids[i] : 0;
                    e[3 * i + 1] = 0;
                    e[3 * i + 2] = i < iids.Length ? 1 : 0;
                }
                map = (IntPtr)e;
            }
            return (ATL._ATL_INTMAP_ENTRY*)map;
        }
    }

    internal static unsafe ATL._ATL_INTMAP_ENTRY* GetSinkComMap()
    {
        // The sink notifies through IqmStorageNotify, a dual interface, so it also answers IDispatch.
        return SimpleComMap(ref sinkMap, (IntPtr)GetUuidOfStorageNotify(), (IntPtr)GetUuidOfDispatch());
    }

    internal static unsafe ATL._ATL_INTMAP_ENTRY* GetSessionsSinkComMap()
    {
        return SimpleComMap(ref sessionsSinkMap, (IntPtr)GetUuidOfDispatch());
    }

    /// <summary>
    /// intrusive_ptr_add_ref / intrusive_ptr_release of the sinks: their COM reference count.
    /// </summary>
    internal static unsafe void AddRefSinkComObject(long p)
    {
        Marshal.AddRef((IntPtr)p);
    }

    internal static unsafe void ReleaseSinkComObject(long p)
    {
        Marshal.Release((IntPtr)p);
    }

    internal static unsafe void AddRefTablePtr(TablePtr* a)
    {
        ComSlotAddRef(a);
    }

    internal static unsafe void ReleaseTablePtr(TablePtr* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe void ReleaseRequestPtr(RequestPtr* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe void ReleaseStorageNotifyPtr(StorageNotifyPtr* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe void ReleaseDispatchPtr(DispatchPtr* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe void ReleaseDictionaryPtr(DictionaryPtr* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe void ReleaseExpirationCalculatorPtr(ExpirationCalculatorPtr* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe void ReleaseFieldPtr(FieldPtr* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe void ReleaseTypeInfoComPtr(ATL.TypeInfoComPtrBase* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe void ReleaseTypeInfo2ComPtr(ATL.TypeInfo2ComPtrBase* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe void ReleaseUnknownComPtr(ATL.UnknownComPtrBase* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe int CreateTablePtrInstance(TablePtr* a, _GUID* clsid, IUnknown* pOuter, uint dwClsContext)
    {
        return ComSlotCreate(a, clsid, pOuter, dwClsContext, GetUuidOfTable());
    }

    internal static unsafe int CreateQmStoragePtrInstance(QmStoragePtr* a, _GUID* clsid, IUnknown* pOuter, uint dwClsContext)
    {
        return ComSlotCreate(a, clsid, pOuter, dwClsContext, GetUuidOfQmStorage());
    }

    internal static unsafe int CreateRequestPtrInstance(RequestPtr* a, _GUID* clsid, IUnknown* pOuter, uint dwClsContext)
    {
        return ComSlotCreate(a, clsid, pOuter, dwClsContext, GetUuidOfRequest());
    }

    internal static unsafe int QueryDispatchPtrFromSink(DispatchPtr* a, sink* p)
    {
        return ComSlotQuery(a, p, GetUuidOfDispatch());
    }

    internal static unsafe int QueryDispatchPtrFromSessionsSink(DispatchPtr* a, sessions_sink* p)
    {
        return ComSlotQuery(a, p, GetUuidOfDispatch());
    }

    unsafe delegate int TableDoubleField(IntPtr self, tagTSFIELDID id, double* value);
    unsafe delegate int TableLongField(IntPtr self, tagTSFIELDID id, int* value);

    /// <summary>
    /// ItsTable::GetFieldAsDouble / GetFieldAsLong as #import wraps them: the raw method through the
    /// table's vtable, a failing HRESULT thrown. Their slots are not known here: they are taken as
    /// the table's first two methods after IDispatch's (slots 7 and 8).
    /// </summary>
    internal static unsafe double CallTableGetFieldAsDouble(TablePtr* table, tagTSFIELDID fieldId)
    {
        ITS_tsudfcom.ItsTable* t = GetTablePtrChecked(table);
        double value = 0;
        ThrowOnFailedHresult(VtblFn<TableDoubleField>(t, 7)((IntPtr)t, fieldId, &value));
        return value;
    }

    internal static unsafe int CallTableGetFieldAsLong(TablePtr* table, tagTSFIELDID fieldId)
    {
        ITS_tsudfcom.ItsTable* t = GetTablePtrChecked(table);
        int value = 0;
        ThrowOnFailedHresult(VtblFn<TableLongField>(t, 8)((IntPtr)t, fieldId, &value));
        return value;
    }

    unsafe delegate int TypeInfoOfGuid(IntPtr self, _GUID* guid, ITypeInfo** info);
    static readonly object typeInfoLock = new object();

    /// <summary>
    /// CComTypeInfoHolder::GetTI: m_pguid at 0, m_plibid at 8, m_wMajor and m_wMinor at 16 and 18,
    /// m_pInfo at 24. The type info is loaded once from the registered library (as ITypeInfo2 where
    /// it has one) and handed out with a reference added.
    /// </summary>
    internal static unsafe int GetOrLoadHolderTypeInfo(ATL.CComTypeInfoHolder* a, uint lcid, ITypeInfo** pptinfo)
    {
        if (pptinfo == null)
        {
            return -2147467261;
        }
        long* h = (long*)a;
        int hr = 0;
        lock (typeInfoLock)
        {
            void* lib;
            if (h[3] == 0 && (hr = LoadRegTypeLib((_GUID*)h[1], ((ushort*)h)[8], ((ushort*)h)[9], lcid, &lib)) >= 0)
            {
                long info;
                hfm((ATL.TypeInfoComPtrBase*)&info);
                hr = VtblFn<TypeInfoOfGuid>(lib, 6)((IntPtr)lib, (_GUID*)h[0], GetTypeInfoComPtrAddress((ATL.TypeInfoComPtrBase*)&info));
                if (hr >= 0)
                {
                    Guid g = new Guid("00020412-0000-0000-C000-000000000046");
                    h[3] = Marshal.QueryInterface((IntPtr)info, ref g, out IntPtr info2) >= 0 ? (long)info2 : (long)DetachTypeInfoComPtr((ATL.TypeInfoComPtrBase*)&info);
                }
                ReleaseTypeInfoComPtr((ATL.TypeInfoComPtrBase*)&info);
                Marshal.Release((IntPtr)lib);
            }
        }
        *pptinfo = (ITypeInfo*)h[3];
        if (h[3] != 0)
        {
            Marshal.AddRef((IntPtr)h[3]);
            hr = 0;
        }
        return hr;
    }

    // ---- boost::bind pieces ----

    internal static unsafe boost._bi.nt* InitBoundHostStorage(boost._bi.nt* a, boost._bi.mb a1)
    {
        // storage1: keeps the bound value, the CDataLoaderHost pointer that mb holds.
        *(long*)a = *(long*)&a1;
        return a;
    }

    delegate void HostMember(IntPtr host);

    /// <summary>
    /// mf0::operator(): calls the CDataLoaderHost member function whose code pointer mc holds at 0
    /// on host.
    /// </summary>
    internal static unsafe void InvokeHostMemberFunction(boost._mfi.mc* f, long host)
    {
        DelegateAt<HostMember>((IntPtr)(*(long*)f))((IntPtr)host);
    }
}
