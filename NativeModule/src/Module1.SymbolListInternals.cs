// The members that Module1.SymbolList.cs and Module1.SymbolInfoStorage.cs call: the uint set
// std.ListContainer, the _bstr_t set std.StringMap, the symbol-info vectors and lists of
// CFXTSymbolList, the _bstr_t internals, the COM holders with their IIDs, and the MCStg archive
// leaf readers and writers.
using System;
using System.Runtime.InteropServices;
using System.Threading;

internal unsafe partial class Module1
{
    // ---- the uint set std.ListContainer (VC9 _Tree; the shared Tree* helpers are in Module1.SymbolStorageInternals.cs) ----

    /// <summary>
    /// A node of the uint set holds _Left, _Parent, _Right at 0, 8, 16, the uint at 24, _Color at
    /// 28 and _Isnil at 29: 32 bytes.
    /// </summary>
    const int UIntSetNil = 29;

    internal static unsafe std.ListLink._Node* FindListLowerBound(std.ListContainer* a, uint* _Keyval)
    {
        return (std.ListLink._Node*)TreeLbound(a, UIntSetNil, v => IsLessUInt(null, (uint*)v, _Keyval));
    }

    internal static unsafe void IncrementListIterator(std.ListContainer.const_iterator* a)
    {
        TreeStep(a, UIntSetNil, true);
    }

    internal static unsafe void DecrementListIterator(std.ListContainer.const_iterator* a)
    {
        TreeStep(a, UIntSetNil, false);
    }

    internal static unsafe std.UIntHolder* GetListNodeValue(std.ListLink._Node* _Pnode)
    {
        return (std.UIntHolder*)((byte*)_Pnode + 24);
    }

    internal static unsafe std.UIntHolder* GetListIteratorValue(std.ListContainer.const_iterator* a)
    {
        return GetListNodeValue(*(std.ListLink._Node**)((byte*)a + 8));
    }

    internal static unsafe sbyte* GetListNilFlag(std.ListLink._Node* _Pnode)
    {
        return (sbyte*)_Pnode + UIntSetNil;
    }

    internal static unsafe std.ListLink._Node** GetListRightLink(std.ListLink._Node* _Pnode)
    {
        return (std.ListLink._Node**)((byte*)_Pnode + 16);
    }

    /// <summary>
    /// The head node, whose _Left is the leftmost node.
    /// </summary>
    internal static unsafe std.ListLink._Node* GetListHead(std.ListContainer* a)
    {
        return *(std.ListLink._Node**)((byte*)a + 16);
    }

    internal static unsafe bool AreListIteratorsEqual(std.ListContainer.const_iterator* a, std.ListContainer.const_iterator* _Right)
    {
        return TEqual(a, _Right);
    }

    internal static unsafe void ConstructListIterator(std.ListContainer.const_iterator* a, std.ListLink._Node* _Pnode, std.ListContainer* _Plist)
    {
        InitIterator(a, _Pnode, _Plist);
    }

    internal static unsafe std._Aux_cont* AllocateAuxContainerStorage(ulong _Count, long __unnamed001)
    {
        return (std._Aux_cont*)AllocateElements(_Count, 8);
    }

    internal static unsafe std.ListLink._Node* AllocateListNodes(ulong _Count, long __unnamed001)
    {
        return (std.ListLink._Node*)AllocateElements(_Count, 32);
    }

    /// <summary>
    /// ~_Tree: erases the nodes, frees the head, then runs the base destructors.
    /// </summary>
    internal static unsafe void DestroyList(std.ListContainer* a)
    {
        TreeTidy(a, UIntSetNil, null);
        DestroyListRoot((std.ListRoot*)a);
    }

    // ---- destructor chains: each ends by freeing the container's aux block ----

    /// <summary>
    /// ~_Container_base_aux_alloc_real: destroys and frees the _Aux_cont the container owns.
    /// </summary>
    static void ReleaseOwnedAux(void* a)
    {
        DeallocateAuxContainer(null, *(std._Aux_cont**)a, 1);
    }

    internal static unsafe void ReleaseListBaseAux(std.ListBase* a)
    {
        ReleaseOwnedAux(a);
    }

    internal static unsafe void ReleaseListAux(std.ListNodeTail* a)
    {
        ReleaseOwnedAux(a);
    }

    internal static unsafe void gbj(std.OsBaseTarget* a)
    {
        ReleaseOwnedAux(a);
    }

    internal static unsafe void gbu(std.OuBaseTarget* a)
    {
        ReleaseOwnedAux(a);
    }

    internal static unsafe void gcd(std.OyBaseTarget* a)
    {
        ReleaseOwnedAux(a);
    }

    internal static unsafe void ReleaseSymbolInfoMapAux(std.OzBase* a)
    {
        ReleaseOwnedAux(a);
    }

    internal static unsafe void gcr(std.PaBase* a)
    {
        ReleaseOwnedAux(a);
    }

    internal static unsafe void DestroyContainerBase(std.ContainerBase* a)
    {
        ReleaseOwnedAux(a);
    }

    // ---- iterators: the container's aux pointer at 0, the node or element at 8 ----

    static void* InitIterator(void* it, void* node, void* container)
    {
        BindIteratorToContainer((std._Iterator_base_aux*)it, (std._Container_base_aux*)container);
        ((void**)it)[1] = node;
        return it;
    }

    // ---- the _bstr_t set std.StringMap (VC9 _Tree, _bstr_t value at 24, _Color 32, _Isnil 33) ----

    const int StringSetNil = 33;

    internal static unsafe std.StringValue* GetStringMapNodeValue(std.StringNodeHolder._Node* _Pnode)
    {
        return (std.StringValue*)((byte*)_Pnode + 24);
    }

    internal static unsafe std.StringValue* GetStringMapIteratorValue(std.StringMap.const_iterator* a)
    {
        return GetStringMapNodeValue(*(std.StringNodeHolder._Node**)((byte*)a + 8));
    }

    internal static unsafe bool AreStringMapIteratorsEqual(std.StringMap.const_iterator* a, std.StringMap.const_iterator* _Right)
    {
        return TEqual(a, _Right);
    }

    internal static unsafe std.StringNodeHolder._Node* FindStringMapLowerBound(std.StringMap* a, _bstr_t* _Keyval)
    {
        return (std.StringNodeHolder._Node*)TreeLbound(a, StringSetNil, v => BstrLessThan(null, (_bstr_t*)v, _Keyval));
    }

    internal static unsafe std.StringMap.const_iterator* ConstructStringMapIterator(std.StringMap.const_iterator* a, std.StringNodeHolder._Node* _Pnode, std.StringMap* _Plist)
    {
        return (std.StringMap.const_iterator*)InitIterator(a, _Pnode, _Plist);
    }

    internal static unsafe std.StringNodeHolder._Node* GetStringMapHead(std.StringMap* a)
    {
        return *(std.StringNodeHolder._Node**)((byte*)a + 16);
    }

    internal static unsafe std.StringMap.iterator* EndStringMapIterator(std.StringMap* a, std.StringMap.iterator* __result)
    {
        return SetStringMapIteratorNode(__result, GetStringMapHead(a), a);
    }

    /// <summary>
    /// set::clear: erases every node and leaves the head linked to itself.
    /// </summary>
    static void ClearStringSet(void* set)
    {
        byte* head = *(byte**)((byte*)set + 16);
        TreeErase(*(long*)(head + 8), StringSetNil, node => FreeBstr((_bstr_t*)((byte*)node + 24)));
        *(byte**)head = *(byte**)(head + 8) = *(byte**)(head + 16) = head;
        *(ulong*)((byte*)set + 24) = 0;
    }

    // ---- _bstr_t: Data_t is {BSTR m_wstr @0; char* m_str @8; unsigned long m_RefCount @16} ----

    internal static unsafe uint BstrLength(_bstr_t* a)
    {
        return GetBstrLength(a);
    }

    internal static unsafe _bstr_t* CopyBstr(_bstr_t* a, _bstr_t* s)
    {
        return CopyAssignBstr(a, s);
    }

    internal static unsafe _bstr_t* CopyConstructBstr(_bstr_t* a, _bstr_t* s)
    {
        return InitBstrFromCopy(a, s);
    }

    /// <summary>
    /// Data_t::Compare: ordinal on the UTF-16 units; the first difference decides, else the shorter
    /// string sorts first. A null BSTR sorts before any other and equals another null.
    /// </summary>
    internal static unsafe int CompareBstrData(_bstr_t.Data_t* a, _bstr_t.Data_t* str)
    {
        if (*(long*)a == 0)
        {
            return *(long*)str != 0 ? -1 : 0;
        }
        return *(long*)str == 0 ? 1 : CompareBstrDataChars((long)a, (long)str);
    }

    /// <summary>
    /// Data_t::GetString: makes the narrow copy m_str of the BSTR the first time it is asked for.
    /// The second argument is not used (its only caller passes null).
    /// </summary>
    internal static unsafe void PrepareBstrData(_bstr_t* a, void* reserved)
    {
        long* d = *(long**)a;
        if (d != null && d[1] == 0)
        {
            d[1] = (long)ConvertBSTRToString((char*)d[0]);
        }
    }

    /// <summary>
    /// Data_t::_Free: frees the BSTR and the narrow copy.
    /// </summary>
    internal static unsafe void FreeBstrDataStrings(_bstr_t.Data_t* a)
    {
        long* d = (long*)a;
        if (d[0] != 0)
        {
            SysFreeString(d[0]);
        }
        if (d[1] != 0)
        {
            delete((void*)d[1]);
        }
    }

    /// <summary>
    /// Data_t::Release: the last reference deletes the block.
    /// </summary>
    internal static unsafe uint ReleaseBstrDataReference(_bstr_t.Data_t* a)
    {
        uint count = (uint)Interlocked.Decrement(ref *(int*)((byte*)a + 16));
        if (count == 0)
        {
            FreeBstrData(a, 1);
        }
        return count;
    }

    /// <summary>
    /// _bstr_t(BSTR, false) assigned to a: the old data is released and s is taken over; a null s
    /// leaves a null _bstr_t.
    /// </summary>
    static void AttachBstr(_bstr_t* a, char* s)
    {
        FreeBstr(a);
        if (s != null)
        {
            NewBstrData(a, s);
        }
    }

    // ---- COM holders: one 8-byte interface slot each ----

    /// <summary>
    /// _com_ptr_t::operator=(Interface*): the new pointer is stored and AddRef'd, then the old one
    /// is released.
    /// </summary>
    static void* AssignComSlot(void* slot, long p)
    {
        long old = *(long*)slot;
        if (old != p)
        {
            *(long*)slot = p;
            ComSlotAddRef(slot);
            ComSlotRelease(&old);
        }
        return slot;
    }

    internal static unsafe void AddRefSymbolPtr(ComPointer* a)
    {
        ComSlotAddRef(a);
    }

    internal static unsafe ComPointer* AssignSymbolPtrInterface(ComPointer* a, long pInterface)
    {
        return (ComPointer*)AssignComSlot(a, pInterface);
    }

    internal static unsafe void ReleaseSymbolPtr(ComPointer* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe void AddRefSymbolListPtr(SymbolListPointer* a)
    {
        ComSlotAddRef(a);
    }

    internal static unsafe SymbolListPointer* AssignSymbolListPtrInterface(SymbolListPointer* a, long pInterface)
    {
        return (SymbolListPointer*)AssignComSlot(a, pInterface);
    }

    internal static unsafe void ReleaseSymbolListPtr(SymbolListPointer* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe void ReleaseBugSlayerInterface(BugSlayerHolder* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe void ReleaseSymbolComPtr(ATL.SymbolListBase* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe void ReleaseSymbolListComPtr(ATL.AtlCollectionBase* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe void AddRefPersist(PersistPointer* a)
    {
        ComSlotAddRef(a);
    }

    internal static unsafe void ReleasePersistInterface(PersistPointer* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe int QueryPersist(PersistPointer* a, IUnknown* p)
    {
        return ComSlotQuery(a, p, GetPersistGuid());
    }

    internal static unsafe uint AddRefClassInfoProvider(IProvideClassInfo* a)
    {
        return (uint)Marshal.AddRef((IntPtr)a);
    }

    internal static unsafe _GUID* GetSymbolGuid()
    {
        return IidOf("IFXTSymbol");
    }

    internal static unsafe _GUID* GetPersistGuid()
    {
        return IidOf("IMCPersist");
    }

    static IntPtr symbolListMap;

    internal delegate int SymbolListQueryFn(IntPtr self, IntPtr iid, IntPtr ppv);
    internal delegate uint SymbolListCountFn(IntPtr self);
    static readonly SymbolListQueryFn symbolListQuery = (self, iid, ppv) => QueryCFXTSymbolListInterface((ForexBoard.CFXTSymbolList*)self, (_GUID*)iid, (void**)ppv);
    static readonly SymbolListCountFn symbolListAddRef = self => IncrementComObjectRefCount((int*)((byte*)self + 8));
    static readonly SymbolListCountFn symbolListRelease = self =>
    {
        uint count = DecrementComObjectRefCount((int*)((byte*)self + 8));
        if (count == 0) delete((void*)self);
        return count;
    };
    static IntPtr symbolListVtbl;

    /// <summary>
    /// CComCreator&lt;CComObject&lt;CFXTSymbolList&gt;&gt;::CreateInstance: a new object (vtable, then
    /// m_dwRef) that answers through the class's interface map; it is freed when the query fails.
    /// </summary>
    internal static unsafe int CreateSymbolListInstance(void* pv, _GUID* riid, void** ppv)
    {
        *ppv = null;
        if (symbolListVtbl == IntPtr.Zero)
        {
            var vtbl = (IntPtr*)malloc(24);
            vtbl[0] = Marshal.GetFunctionPointerForDelegate(symbolListQuery);
            vtbl[1] = Marshal.GetFunctionPointerForDelegate(symbolListAddRef);
            vtbl[2] = Marshal.GetFunctionPointerForDelegate(symbolListRelease);
            symbolListVtbl = (IntPtr)vtbl;
        }
        var p = (long*)@new(16);
        p[0] = (long)symbolListVtbl;
        p[1] = 0;
        int hr = QueryCFXTSymbolListInterface((ForexBoard.CFXTSymbolList*)p, riid, ppv);
        if (hr != 0) delete(p);
        return hr;
    }

    /// <summary>
    /// The path for an existing object: QueryInterface on pv through its own vtable.
    /// </summary>
    internal static unsafe int QueryExistingObjectInterface(void* pv, _GUID* riid, void** ppv)
    {
        Guid iid = *(Guid*)riid;
        int hr = Marshal.QueryInterface((IntPtr)pv, ref iid, out IntPtr result);
        *ppv = (void*)result;
        return hr;
    }


    internal static unsafe ATL._ATL_INTMAP_ENTRY* GetSymbolListComMap()
    {
        return SimpleComMap(ref symbolListMap, (IntPtr)IidOf("IFXTSymbolList"));
    }

    // ---- CFXTSymbolList: TSymbolInfo {int position @0; _bstr_t name @8} (16 bytes) ----

    internal static unsafe ForexBoard.CFXTSymbolList.TSymbolInfo* CopySymbolInfo(ForexBoard.CFXTSymbolList.TSymbolInfo* a, ForexBoard.CFXTSymbolList.TSymbolInfo* b)
    {
        *(long*)a = *(long*)b;
        CopyConstructBstr((_bstr_t*)((byte*)a + 8), (_bstr_t*)((byte*)b + 8));
        return a;
    }

    internal static unsafe ForexBoard.CFXTSymbolList.TSymbolInfo* ConstructSymbolInfoCopy(ForexBoard.CFXTSymbolList.TSymbolInfo* a, ForexBoard.CFXTSymbolList.TSymbolInfo* b)
    {
        return CopySymbolInfo(a, b);
    }

    internal static unsafe void DestroySymbolInfo(ForexBoard.CFXTSymbolList.TSymbolInfo* a)
    {
        FreeBstr((_bstr_t*)((byte*)a + 8));
    }

    internal static unsafe void FreeSymbolInfoName(ForexBoard.CFXTSymbolList.TSymbolInfo* a)
    {
        DestroySymbolInfo(a);
    }

    internal static unsafe void SwapSymbolInfoValues(ForexBoard.CFXTSymbolList.TSymbolInfo* _Left, ForexBoard.CFXTSymbolList.TSymbolInfo* _Right)
    {
        long* l = (long*)_Left, r = (long*)_Right;
        long t0 = l[0], t1 = l[1];
        l[0] = r[0];
        l[1] = r[1];
        r[0] = t0;
        r[1] = t1;
    }

    /// <summary>
    /// std::sort of [first, last) by pred, as a heap sort (not stable, as std::sort is not).
    /// </summary>
    internal static unsafe void SortSymbolInfoRange(ForexBoard.CFXTSymbolList.TSymbolInfo* _First, ForexBoard.CFXTSymbolList.TSymbolInfo* _Last,
        ForexBoard.CFXTSymbolList.lessPosition _Pred, ForexBoard.CFXTSymbolList.TSymbolInfo* __unnamed003)
    {
        long n = ((byte*)_Last - (byte*)_First) / 16;
        for (long i = n / 2 - 1; i >= 0; i--)
        {
            SiftSymbolInfo((byte*)_First, i, n, &_Pred);
        }
        for (long end = n - 1; end > 0; end--)
        {
            SwapSymbolInfoValues(_First, (ForexBoard.CFXTSymbolList.TSymbolInfo*)((byte*)_First + 16 * end));
            SiftSymbolInfo((byte*)_First, 0, end, &_Pred);
        }
    }

    static void SiftSymbolInfo(byte* first, long i, long n, ForexBoard.CFXTSymbolList.lessPosition* pred)
    {
        for (long c; (c = 2 * i + 1) < n; i = c)
        {
            var child = (ForexBoard.CFXTSymbolList.TSymbolInfo*)(first + 16 * c);
            if (c + 1 < n && CompareSymbolInfoLess(pred, child, (ForexBoard.CFXTSymbolList.TSymbolInfo*)(first + 16 * (c + 1))))
            {
                child = (ForexBoard.CFXTSymbolList.TSymbolInfo*)(first + 16 * ++c);
            }
            var parent = (ForexBoard.CFXTSymbolList.TSymbolInfo*)(first + 16 * i);
            if (!CompareSymbolInfoLess(pred, parent, child))
            {
                return;
            }
            SwapSymbolInfoValues(parent, child);
        }
    }

    /// <summary>
    /// _Uninit_move without move semantics: copy-constructs [first, last) at dest through the
    /// allocator and returns the end of the copies.
    /// </summary>
    internal static unsafe ForexBoard.CFXTSymbolList.TSymbolInfo* MoveSymbolInfoRange(ForexBoard.CFXTSymbolList.TSymbolInfo* _First,
        ForexBoard.CFXTSymbolList.TSymbolInfo* _Last, ForexBoard.CFXTSymbolList.TSymbolInfo* _Dest, std.SymbolInfoAllocator* _Al)
    {
        for (; _First != _Last; _First = (ForexBoard.CFXTSymbolList.TSymbolInfo*)((byte*)_First + 16))
        {
            ConstructSymbolInfoAt(_Al, _Dest, _First);
            _Dest = (ForexBoard.CFXTSymbolList.TSymbolInfo*)((byte*)_Dest + 16);
        }
        return _Dest;
    }

    internal static unsafe ForexBoard.CFXTSymbolList.TSymbolInfo* AllocateSymbolInfoArray(ulong _Count, long __unnamed001)
    {
        return (ForexBoard.CFXTSymbolList.TSymbolInfo*)AllocateElements(_Count, 16);
    }

    /// <summary>
    /// StoredData is plain data (its destructor does nothing); nothing in the module gives its
    /// size, taken here as 16 bytes for every member that copies or allocates it.
    /// </summary>
    const uint StoredDataSize = 16;

    internal static unsafe void ConstructStoredDataValue(ForexBoard.CFXTSymbolList.StoredData* _Ptr, ForexBoard.CFXTSymbolList.StoredData* _Val)
    {
        void* value = PlacementNew(StoredDataSize, _Ptr);
        if (value != null)
        {
            Buffer.MemoryCopy(_Val, value, StoredDataSize, StoredDataSize);
        }
    }

    internal static unsafe ForexBoard.CFXTSymbolList.StoredData* MoveStoredDataRange(ForexBoard.CFXTSymbolList.StoredData* _First,
        ForexBoard.CFXTSymbolList.StoredData* _Last, ForexBoard.CFXTSymbolList.StoredData* _Dest, std.StoredDataVector* _Al)
    {
        for (; _First != _Last; _First = (ForexBoard.CFXTSymbolList.StoredData*)((byte*)_First + StoredDataSize))
        {
            ConstructStoredDataAt(_Al, _Dest, _First);
            _Dest = (ForexBoard.CFXTSymbolList.StoredData*)((byte*)_Dest + StoredDataSize);
        }
        return _Dest;
    }

    internal static unsafe ForexBoard.CFXTSymbolList.StoredData* AllocateStoredDataArray(ulong _Count, long __unnamed001)
    {
        return (ForexBoard.CFXTSymbolList.StoredData*)AllocateElements(_Count, StoredDataSize);
    }

    // ---- vector<TSymbolInfo> (ForeachNm): _Myfirst @16, _Mylast @24, _Myend @32 ----

    internal static unsafe std.SymbolInfoVectorBase* ConstructSymbolInfoVectorIterator(std.SymbolInfoVectorBase* a, ForexBoard.CFXTSymbolList.TSymbolInfo* _Ptr, std._Container_base_aux* _Pvector)
    {
        return (std.SymbolInfoVectorBase*)InitIterator(a, _Ptr, _Pvector);
    }

    internal static unsafe ForexBoard.CFXTSymbolList.TSymbolInfo* GetSymbolInfoVectorIteratorValue(std.SymbolInfoVectorBase* a)
    {
        return *(ForexBoard.CFXTSymbolList.TSymbolInfo**)((byte*)a + 8);
    }

    internal static unsafe std.SymbolInfoVectorBase* IncrementSymbolInfoVectorIterator(std.SymbolInfoVectorBase* a)
    {
        *(long*)((byte*)a + 8) += 16;
        return a;
    }

    internal static unsafe bool AreSymbolInfoVectorIteratorsEqual(std.SymbolInfoVectorBase* a, std.SymbolInfoVectorBase* _Right)
    {
        return TEqual(a, _Right);
    }

    internal static unsafe ForexBoard.CFXTSymbolList.TSymbolInfo* UnwrapSymbolIterator(std.SymbolInfoVector* _It)
    {
        return *(ForexBoard.CFXTSymbolList.TSymbolInfo**)((byte*)_It + 8);
    }

    internal static unsafe std.SymbolInfoVector* GetNmBegin(std.ForeachNm* a, std.SymbolInfoVector* __result)
    {
        AssignSymbolInfoVector(__result, *(ForexBoard.CFXTSymbolList.TSymbolInfo**)((byte*)a + 16), (std._Container_base_aux*)a);
        return __result;
    }

    internal static unsafe std.SymbolInfoVector* GetNmEnd(std.ForeachNm* a, std.SymbolInfoVector* __result)
    {
        AssignSymbolInfoVector(__result, *(ForexBoard.CFXTSymbolList.TSymbolInfo**)((byte*)a + 24), (std._Container_base_aux*)a);
        return __result;
    }

    // ---- list<SymbolInfo> (SymbolInfoMap, its foreach range, SymbolInfoVectorRef) and list<int> ----
    // A VC9 list holds its head at 16 and its size at 24; a node holds _Next, _Prev at 0, 8 and the
    // value at 16. SymbolInfo is 40 bytes led by its _bstr_t name; the other 32 are plain data.

    internal static unsafe ForexBoard.SymbolInfo* CopySymbolInfoEntry(ForexBoard.SymbolInfo* a, ForexBoard.SymbolInfo* b)
    {
        CopyConstructBstr((_bstr_t*)a, (_bstr_t*)b);
        Buffer.MemoryCopy((byte*)b + 8, (byte*)a + 8, 32, 32);
        return a;
    }

    /// <summary>
    /// list::_Tidy: destroys and frees every node, then the head.
    /// </summary>
    static void TidySymbolInfoList(void* list)
    {
        byte* head = *(byte**)((byte*)list + 16);
        for (byte* p = *(byte**)head, next; p != head; p = next)
        {
            next = *(byte**)p;
            FreeBstr((_bstr_t*)(p + 16));
            DeallocateSymbolInfoMapNode(null, (std.SymbolInfoMapNodeBase._Node*)p, 1);
        }
        delete(head);
        *(long*)((byte*)list + 16) = *(long*)((byte*)list + 24) = 0;
    }

    internal static unsafe void DestroySymbolInfoMap(std.SymbolInfoMap* a)
    {
        TidySymbolInfoList(a);
        DestroySymbolInfoMapValueBase((std.SymbolInfoMapValueBase*)a);
    }

    internal static unsafe void DestroySymbolInfoVectorRef(std.SymbolInfoVectorRef* a)
    {
        TidySymbolInfoList(a);
        ReleaseOwnedAux(a);
    }

    internal static unsafe std.SymbolInfoMapNodeBase._Node* GetSymbolInfoMapHead(std.SymbolInfoMap* a)
    {
        return *(std.SymbolInfoMapNodeBase._Node**)((byte*)a + 16);
    }

    internal static unsafe std.SymbolInfoMap.iterator* MakeMapIterator(std.SymbolInfoMap.iterator* a, std.SymbolInfoMapNodeBase._Node* _Pnode, std.SymbolInfoMap* _Plist)
    {
        return (std.SymbolInfoMap.iterator*)InitIterator(a, _Pnode, _Plist);
    }

    internal static unsafe std.SymbolInfoMapNodeBase._Node* AllocateSymbolInfoMapNodes(ulong _Count, long __unnamed001)
    {
        return (std.SymbolInfoMapNodeBase._Node*)AllocateElements(_Count, 56);
    }

    internal static unsafe void ConstructNodeHandleCopy(std.SymbolInfoMapNodeBase._Node** _Ptr, std.SymbolInfoMapNodeBase._Node** _Val)
    {
        var slot = (std.SymbolInfoMapNodeBase._Node**)PlacementNew(8, _Ptr);
        if (slot != null)
        {
            *slot = *_Val;
        }
    }

    internal static unsafe void DestroySymbolInfoMapSlot(std.SymbolInfoMapNodeBase._Node** _Ptr)
    {
    }

    internal static unsafe void DestroyHandleOl(std.OlBase._Node** _Ptr)
    {
    }

    static void* NextListNode(void* it)
    {
        ((long*)it)[1] = *(long*)((long*)it)[1];
        return it;
    }

    internal static unsafe std.SymbolInfoMap.const_iterator* IncrementMapConstIterator(std.SymbolInfoMap.const_iterator* a)
    {
        return (std.SymbolInfoMap.const_iterator*)NextListNode(a);
    }

    internal static unsafe std.SymbolInfoVectorRef.const_iterator* IncrementListConstIterator(std.SymbolInfoVectorRef.const_iterator* a)
    {
        return (std.SymbolInfoVectorRef.const_iterator*)NextListNode(a);
    }

    internal static unsafe std.SymbolInfoForeachRange.RangeCursor* AdvanceRange(std.SymbolInfoForeachRange.RangeCursor* a)
    {
        return (std.SymbolInfoForeachRange.RangeCursor*)NextListNode(a);
    }

    internal static unsafe ForexBoard.SymbolInfo* GetRangeSymbolInfo(std.SymbolInfoForeachRange.RangeCursor* a)
    {
        return (ForexBoard.SymbolInfo*)(((long*)a)[1] + 16);
    }

    internal static unsafe std.SymbolInfoForeachRange.RangeCursor* ConstructRangeCursor(std.SymbolInfoForeachRange.RangeCursor* a, std.SymbolInfoMapNodeBase._Node* _Pnode,
        std.SymbolInfoForeachRange* _Plist)
    {
        return (std.SymbolInfoForeachRange.RangeCursor*)InitIterator(a, _Pnode, _Plist);
    }

    internal static unsafe std.SymbolInfoForeachRange.Cursor* GetMpBegin(std.SymbolInfoForeachRange* a, std.SymbolInfoForeachRange.Cursor* __result)
    {
        return (std.SymbolInfoForeachRange.Cursor*)InitIterator(__result, **(void***)((byte*)a + 16), a);
    }

    internal static unsafe std.SymbolInfoForeachRange.Cursor* GetMpEnd(std.SymbolInfoForeachRange* a, std.SymbolInfoForeachRange.Cursor* __result)
    {
        return (std.SymbolInfoForeachRange.Cursor*)InitIterator(__result, *(void**)((byte*)a + 16), a);
    }

    internal static unsafe bool IsEqual(std.SymbolInfoForeachRange.Cursor* a, std.SymbolInfoForeachRange.Cursor* _Right)
    {
        return TEqual(a, _Right);
    }

    internal static unsafe bool IsEqualRange(std.SymbolInfoForeachRange.RangeCursor* a, std.SymbolInfoForeachRange.RangeCursor* _Right)
    {
        return TEqual(a, _Right);
    }

    /// <summary>
    /// _Checked_iterator_base: the unchecked iterator at __result is made from the checked one.
    /// </summary>
    internal static unsafe std.SymbolInfoForeachRange.UncheckedCursor* CopyCheckedIterator(std.SymbolInfoForeachRange.CheckedCursor* a,
        std.SymbolInfoForeachRange.UncheckedCursor* __result)
    {
        ((long*)__result)[0] = ((long*)a)[0];
        ((long*)__result)[1] = ((long*)a)[1];
        return __result;
    }

    /// <summary>
    /// _Checked_iterator_assign_from_base: the checked iterator takes the base's node.
    /// </summary>
    internal static unsafe void AssignCheckedIterator(std.SymbolInfoForeachRange.CheckedCursor* a, std.SymbolInfoForeachRange.UncheckedCursor* _Base)
    {
        ((long*)a)[1] = ((long*)_Base)[1];
    }

    internal static unsafe std.SymbolInfoForeachRange.RangeCursor* CopyToRangeIterator(std.SymbolInfoForeachRange.Cursor* _Base, std.SymbolInfoForeachRange.RangeCursor* a)
    {
        ((long*)a)[1] = ((long*)_Base)[1];
        return a;
    }

    /// <summary>
    /// list&lt;int&gt; nodes: _Next, _Prev, then the int: 24 bytes.
    /// </summary>
    internal static unsafe std.NodeList._Node* AllocateNodeArray(ulong _Count, std.NodeList._Node* __unnamed001)
    {
        return (std.NodeList._Node*)AllocateElements(_Count, 24);
    }

    internal static unsafe std.ForeachNc.NodeConstIterator* ConstructNodeConstIterator(std.ForeachNc.NodeConstIterator* a, std.NodeList._Node* _Pnode, std.ForeachNc* _Plist)
    {
        return (std.ForeachNc.NodeConstIterator*)InitIterator(a, _Pnode, _Plist);
    }

    internal static unsafe std.ForeachNc.NodeConstIterator* GetNcBegin(std.ForeachNc* a, std.ForeachNc.NodeConstIterator* __result)
    {
        return ConstructNodeConstIterator(__result, **(std.NodeList._Node***)((byte*)a + 16), a);
    }

    internal static unsafe std.ForeachNc.NodeConstIterator* GetNcEnd(std.ForeachNc* a, std.ForeachNc.NodeConstIterator* __result)
    {
        return ConstructNodeConstIterator(__result, *(std.NodeList._Node**)((byte*)a + 16), a);
    }

    // ---- strings ----

    /// <summary>
    /// basic_string&lt;wchar_t&gt;::c_str: the 8-character buffer at 16 while _Myres (at 40) is below
    /// 8, else the heap pointer stored there.
    /// </summary>
    internal static unsafe char* GetWideStringChars(std.PlChars* a)
    {
        return *(ulong*)((byte*)a + 40) < 8 ? (char*)((byte*)a + 16) : *(char**)((byte*)a + 16);
    }

    internal static unsafe void FillCharRange(sbyte* _First, ulong _Count, sbyte* _Val)
    {
        memset(_First, *_Val, _Count);
    }

    // ---- MCStg archives ----
    // The archive handed in is the interface the data flows through, with the vtable layout of
    // ISequentialStream: slot 3 Read(pv, cb, pcbRead), slot 4 Write(pv, cb, pcbWritten). A
    // property is written as its name (a uint count of UTF-16 units, then the units) followed by
    // its value; a string value is a uint count then the units (a null _bstr_t counts 0). A
    // container is a "Count" property followed by its items in order. Reading checks each name.

    delegate int ArchiveStreamIo(IntPtr self, void* pv, uint cb, uint* pcb);

    const int ArchiveNameMismatch = -2147467259, ArchiveReadFault = -2147287010, ArchiveWriteFault = -2147287011;

    /// <summary>
    /// Moves cb bytes; a short transfer fails with STG_E_READFAULT or STG_E_WRITEFAULT.
    /// </summary>
    static int ArchiveIo(void* arch, bool write, void* pv, uint cb)
    {
        if (cb == 0)
        {
            return 0;
        }
        uint done = 0;
        int hr = VtblFn<ArchiveStreamIo>(arch, write ? 4 : 3)((IntPtr)arch, pv, cb, &done);
        return hr < 0 || done == cb ? hr : write ? ArchiveWriteFault : ArchiveReadFault;
    }

    static int ArchiveField(void* arch, bool write, string name, void* data, uint cb)
    {
        char[] chars = write ? name.ToCharArray() : new char[name.Length];
        uint len = (uint)chars.Length;
        int hr = ArchiveIo(arch, write, &len, 4);
        if (hr < 0)
        {
            return hr;
        }
        if (len != chars.Length)
        {
            return ArchiveNameMismatch;
        }
        fixed (char* p = chars)
        {
            hr = ArchiveIo(arch, write, p, len * 2);
        }
        if (hr < 0)
        {
            return hr;
        }
        return write || new string(chars) == name ? ArchiveIo(arch, write, data, cb) : ArchiveNameMismatch;
    }

    static int ArchiveBstr(void* arch, bool write, string name, _bstr_t* value)
    {
        uint len = write ? BstrLength(value) : 0;
        int hr = ArchiveField(arch, write, name, &len, 4);
        if (hr < 0 || write)
        {
            return hr < 0 ? hr : ArchiveIo(arch, true, GetBstrChars(value), len * 2);
        }
        char* s = len == 0 ? null : SysAllocStringLen(null, len);
        hr = ArchiveIo(arch, false, s, len * 2);
        if (hr < 0)
        {
            SysFreeString((long)s);
            return hr;
        }
        AttachBstr(value, s);
        return hr;
    }

    internal static unsafe int WriteUIntProperty(mcstg_helpers.CMCStgSaveArhive* _arch, uint* _data, _bstr_t* _PropName)
    {
        return ArchiveField(_arch, true, ConvertBstrToString(_PropName), _data, 4);
    }

    internal static unsafe int ReadUIntProperty(mcstg_helpers.CMCStgLoadArhive* _arch, uint* _data, _bstr_t* _PropName)
    {
        return ArchiveField(_arch, false, ConvertBstrToString(_PropName), _data, 4);
    }

    internal static unsafe void WriteSymbolInfoFields(ForexBoard.CFXTSymbolList.TSymbolInfo* _obj, mcstg_helpers.CMCStgSaveArhive* _arch)
    {
        ThrowOnFailedHresult(ArchiveField(_arch, true, "Position", _obj, 4));
        ThrowOnFailedHresult(ArchiveBstr(_arch, true, "Symbol", (_bstr_t*)((byte*)_obj + 8)));
    }

    internal static unsafe void ReadSymbolInfoFields(ForexBoard.CFXTSymbolList.TSymbolInfo* _obj, mcstg_helpers.CMCStgLoadArhive* _arch)
    {
        ThrowOnFailedHresult(ArchiveField(_arch, false, "Position", _obj, 4));
        ThrowOnFailedHresult(ArchiveBstr(_arch, false, "Symbol", (_bstr_t*)((byte*)_obj + 8)));
    }

    internal static unsafe void WriteNmItems(mcstg_helpers.CMCStgSaveArhive* _arh, std.ForeachNm* _obj)
    {
        byte* first = *(byte**)((byte*)_obj + 16), last = *(byte**)((byte*)_obj + 24);
        uint count = (uint)((last - first) / 16);
        ThrowOnFailedHresult(ArchiveField(_arh, true, "Count", &count, 4));
        for (; first != last; first += 16)
        {
            SaveSymbolInfo((ForexBoard.CFXTSymbolList.TSymbolInfo*)first, _arh);
        }
    }

    /// <summary>
    /// Loads the items into new storage, then destroys and frees the old ones: the vector ends up
    /// holding exactly what was read.
    /// </summary>
    internal static unsafe void ReadNmItems(mcstg_helpers.CMCStgLoadArhive* _arh, std.ForeachNm* _obj)
    {
        uint count;
        ThrowOnFailedHresult(ArchiveField(_arh, false, "Count", &count, 4));
        byte* items = (byte*)AllocateSymbolInfoArray(count, 0), p;
        memset(items, 0, count * 16UL);
        for (p = items; p != items + count * 16UL; p += 16)
        {
            LoadSymbolInfo((ForexBoard.CFXTSymbolList.TSymbolInfo*)p, _arh);
        }
        byte** v = (byte**)((byte*)_obj + 16);
        for (p = v[0]; p != v[1]; p += 16)
        {
            DestroySymbolInfo((ForexBoard.CFXTSymbolList.TSymbolInfo*)p);
        }
        if (v[0] != null)
        {
            DeallocateSymbolInfos(null, (ForexBoard.CFXTSymbolList.TSymbolInfo*)v[0], (ulong)(v[2] - v[0]) / 16);
        }
        v[0] = items;
        v[1] = v[2] = items + count * 16UL;
    }

    internal static unsafe void WriteNoItems(mcstg_helpers.CMCStgSaveArhive* _arh, std.ForeachNo* _obj)
    {
        uint count = *(uint*)((byte*)_obj + 24);
        ThrowOnFailedHresult(ArchiveField(_arh, true, "Count", &count, 4));
        long head = *(long*)((byte*)_obj + 16);
        long* it = stackalloc long[2] { 0, *(long*)head };
        for (; it[1] != head; TreeStep(it, StringSetNil, true))
        {
            ThrowOnFailedHresult(ArchiveBstr(_arh, true, "Item", (_bstr_t*)(it[1] + 24)));
        }
    }

    /// <summary>
    /// Empties the set, then inserts each item read; a repeated item is kept once, as set does.
    /// </summary>
    internal static unsafe void ReadNoItems(mcstg_helpers.CMCStgLoadArhive* _arh, std.ForeachNo* _obj)
    {
        uint count;
        ThrowOnFailedHresult(ArchiveField(_arh, false, "Count", &count, 4));
        ClearStringSet(_obj);
        for (uint i = 0; i < count; i++)
        {
            long item = 0;
            ThrowOnFailedHresult(ArchiveBstr(_arh, false, "Item", (_bstr_t*)&item));
            var key = (_bstr_t*)&item;
            TFindOrInsert(_obj, StringSetNil, 40, v => BstrLessThan(null, (_bstr_t*)v, key), v => BstrLessThan(null, key, (_bstr_t*)v), v => CopyConstructBstr((_bstr_t*)v, key));
            FreeBstr((_bstr_t*)&item);
        }
    }
}
