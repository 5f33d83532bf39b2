// Members that Module1.ColoursAndTradingProfiles.cs and Module1.GdiAndWindows.cs call: the
// std::_Tree members of OrderedList, ListContainer2, DequeContainer, SettingsMap, the CColorPairs
// map (ax) and the _bstr_t-keyed profiles map (ady); the _com_ptr_t holders of the trading-centre
// interfaces with their IIDs; the profile sink's COM map and AtlInternalQueryInterface; boost
// shared_count and bind glue; the ATL lock, thunk, module and window-class destructors; and the
// rect archive reader and writer.
//
// Layouts are those of Module1.ControlInternals.cs, whose tree helpers these members share: a tree
// holds its _Aux_cont* at 0, _Myhead at 16, _Mysize at 24; a node _Left 0, _Parent 8, _Right 16,
// the value from 24, then _Color and _Isnil; an iterator the _Aux_cont* at 0 and the node at 8.
// _Isnil offset / node size: OrderedList, ListContainer2 73/80; DequeContainer 29/32; SettingsMap
// (16-byte values, GetMaxSize) 41/48; ax 33/40; ady 49/56, its 24-byte value (GetMaxAllocationCount)
// being pair<_bstr_t, boost::shared_ptr<CFXTProfile>> (px at 8, shared_count at 16).
// CWindowImplRoot: vptr 0, m_hWnd 8, the thunk's pThunk 40.
using System;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1
{
    // ---- OrderedList (NodePointerBase nodes) ----

    internal static unsafe std.NodePointerBase._Node** GetOrderedListHead(std.OrderedList* self)
    {
        return (std.NodePointerBase._Node**)THead(self);
    }

    internal static unsafe sbyte* GetNodeIsNil(std.NodePointerBase._Node* _Pnode)
    {
        return (sbyte*)_Pnode + 73;
    }

    internal static unsafe std.NodePointerBase._Node** GetNodeRightLink(std.NodePointerBase._Node* _Pnode)
    {
        return (std.NodePointerBase._Node**)((byte*)_Pnode + 16);
    }

    internal static unsafe std.OrderedList.const_iterator* InitConstIteratorAt(std.OrderedList.const_iterator* self, std.NodePointerBase._Node* _Pnode, std.OrderedList* _Plist)
    {
        return ConstructOrderedListIterator(self, _Pnode, _Plist);
    }

    internal static unsafe void IncrementConstIterator(std.OrderedList.const_iterator* self)
    {
        TreeStep(self, 73, true);
    }

    internal static unsafe bool AreEqualConstIterators(std.OrderedList.const_iterator* self, std.OrderedList.const_iterator* _Right)
    {
        return TEqual(self, _Right);
    }

    internal static unsafe void DestroyNodeCore(std.NodePointerBase._Node* _Ptr)
    {
    }

    internal static unsafe void DestroyNodePointerCore(std.NodePointerBase._Node** _Ptr)
    {
    }

    /// <summary>~_Tree: erases the nodes, frees the head, then the base destructors free the aux block.</summary>
    internal static unsafe void ReleaseOrderedList(std.OrderedList* self)
    {
        TreeTidy(self, 73, null);
        ReleaseListNodeBase((std.ListNodeBaseHolder*)self);
    }

    /// <summary>~_Container_base_aux_alloc_real: frees the aux block.</summary>
    internal static unsafe void ReleaseNodeValueCore(std.NodeValueCore* self)
    {
        ReleaseOwnedAux(self);
    }

    // ---- ListContainer2 (NodeHeadBase nodes) ----

    internal static unsafe std.NodeHeadBase._Node** GetListContainerHead(std.ListContainer2* self)
    {
        return (std.NodeHeadBase._Node**)THead(self);
    }

    internal static unsafe sbyte* GetListNodeIsNil(std.NodeHeadBase._Node* _Pnode)
    {
        return (sbyte*)_Pnode + 73;
    }

    internal static unsafe std.NodeHeadBase._Node** GetListNodeRightLink(std.NodeHeadBase._Node* _Pnode)
    {
        return (std.NodeHeadBase._Node**)((byte*)_Pnode + 16);
    }

    internal static unsafe std.ListContainer2.const_iterator* InitListConstIteratorAt(std.ListContainer2.const_iterator* self, std.NodeHeadBase._Node* _Pnode, std.ListContainer2* _Plist)
    {
        InitIterator(self, _Pnode, _Plist);
        return self;
    }

    internal static unsafe void IncrementListConstIterator(std.ListContainer2.const_iterator* self)
    {
        lgi(self);
    }

    internal static unsafe bool AreEqualListIterators(std.ListContainer2.const_iterator* self, std.ListContainer2.const_iterator* _Right)
    {
        return TEqual(self, _Right);
    }

    internal static unsafe void DestroyListNodeCore(std.NodeHeadBase._Node* _Ptr)
    {
    }

    internal static unsafe void DestroyListNodePointerCore(std.NodeHeadBase._Node** _Ptr)
    {
    }

    internal static unsafe void ReleaseListContainer2(std.ListContainer2* self)
    {
        TreeTidy(self, 73, null);
        ReleaseTreeBase((std.TreeBaseHolder*)self);
    }

    internal static unsafe void ReleaseNodeRefCore(std.NodeRefCore* self)
    {
        ReleaseOwnedAux(self);
    }

    // ---- DequeContainer (set<uint>, NodeTailBase nodes) ----

    internal static unsafe std.NodeTailBase._Node** GetDequeHead(std.DequeContainer* self)
    {
        return (std.NodeTailBase._Node**)THead(self);
    }

    internal static unsafe sbyte* GetTreeNodeIsNil(std.NodeTailBase._Node* _Pnode)
    {
        return (sbyte*)_Pnode + 29;
    }

    internal static unsafe std.NodeTailBase._Node** GetTreeNodeRightLink(std.NodeTailBase._Node* _Pnode)
    {
        return (std.NodeTailBase._Node**)((byte*)_Pnode + 16);
    }

    internal static unsafe std.DequeContainer.const_iterator* InitDequeConstIteratorAt(std.DequeContainer.const_iterator* self, std.NodeTailBase._Node* _Pnode, std.DequeContainer* _Plist)
    {
        InitIterator(self, _Pnode, _Plist);
        return self;
    }

    internal static unsafe void IncrementDequeConstIteratorCore(std.DequeContainer.const_iterator* self)
    {
        IncrementDequeIterator(self);
    }

    internal static unsafe bool AreEqualDequeIterators(std.DequeContainer.const_iterator* self, std.DequeContainer.const_iterator* _Right)
    {
        return AreDequeIteratorsEqual(self, _Right);
    }

    internal static unsafe void DestroyTreeNodeCore(std.NodeTailBase._Node* _Ptr)
    {
    }

    internal static unsafe void DestroyTreeNodePointerCore(std.NodeTailBase._Node** _Ptr)
    {
    }

    internal static unsafe void ReleaseDequeCore(std.DequeContainer* self)
    {
        TreeTidy(self, 29, null);
        ReleaseMapNodeBase((std.MapNodeBaseHolder*)self);
    }

    internal static unsafe void ReleaseNodeRootCore(std.NodeRootCore* self)
    {
        ReleaseOwnedAux(self);
    }

    /// <summary>size() of the tree the foreach walks.</summary>
    internal static unsafe ulong GetCollectionSize(std.EmptyCollection* self)
    {
        return *(ulong*)((byte*)self + 24);
    }

    // ---- SettingsMap (map keyed by eAppearanceSettings, NodeSlotBase nodes) ----

    internal static unsafe std.NodeSlotBase._Node** GetSettingsMapHead(std.SettingsMap* self)
    {
        return (std.NodeSlotBase._Node**)THead(self);
    }

    internal static unsafe sbyte* GetSettingNodeIsNil(std.NodeSlotBase._Node* _Pnode)
    {
        return (sbyte*)_Pnode + 41;
    }

    internal static unsafe std.NodeSlotBase._Node** GetSettingNodeRightLink(std.NodeSlotBase._Node* _Pnode)
    {
        return (std.NodeSlotBase._Node**)((byte*)_Pnode + 16);
    }

    internal static unsafe std.SettingPair* GetSettingNodeValue(std.NodeSlotBase._Node* _Pnode)
    {
        return (std.SettingPair*)((byte*)_Pnode + 24);
    }

    internal static unsafe std.SettingPair* GetSettingConstValueRef(std.SettingsMap.const_iterator* self)
    {
        return GetSettingNodeValue(*(std.NodeSlotBase._Node**)((byte*)self + 8));
    }

    internal static unsafe std.SettingsMap.const_iterator* InitSettingConstIteratorAt(std.SettingsMap.const_iterator* self, std.NodeSlotBase._Node* _Pnode, std.SettingsMap* _Plist)
    {
        InitIterator(self, _Pnode, _Plist);
        return self;
    }

    internal static unsafe void IncrementSettingConstIteratorCore(std.SettingsMap.const_iterator* self)
    {
        TreeStep(self, 41, true);
    }

    internal static unsafe void DecrementSettingConstIteratorCore(std.SettingsMap.const_iterator* self)
    {
        TreeStep(self, 41, false);
    }

    internal static unsafe bool AreEqualSettingIterators(std.SettingsMap.const_iterator* self, std.SettingsMap.const_iterator* _Right)
    {
        return TEqual(self, _Right);
    }

    /// <summary>find: the lower bound when its key equals _Keyval, else the head (end()).</summary>
    internal static unsafe std.NodeSlotBase._Node* FindSettingNode(std.SettingsMap* self, appearance_settings.eAppearanceSettings* _Keyval)
    {
        byte* head = THead(self), where = (byte*)TreeLbound(self, 41, v => IsSettingLess(null, (appearance_settings.eAppearanceSettings*)v, _Keyval));
        bool missing = where == head || IsSettingLess(null, _Keyval, (appearance_settings.eAppearanceSettings*)(where + 24));
        return (std.NodeSlotBase._Node*)(missing ? head : where);
    }

    internal static unsafe std.NodeSlotBase._Node* AllocateSettingNodesCore(ulong _Count, std.NodeSlotBase._Node* unused)
    {
        return (std.NodeSlotBase._Node*)AllocateElements(_Count, 48);
    }

    internal static unsafe void DeallocateSettingNodeCore(std.NodeSlotBase._Node* _Ptr)
    {
        delete(_Ptr);
    }

    internal static unsafe void ConstructSettingNodeCore(std.NodeSlotBase._Node** _Ptr, std.NodeSlotBase._Node** _Val)
    {
        ConstructNodeSlot((std.ListLink._Node**)_Ptr, (std.ListLink._Node**)_Val);
    }

    internal static unsafe void DestroySettingNodePointerCore(std.NodeSlotBase._Node** _Ptr)
    {
    }

    internal static unsafe void ReleaseSettingsMap(std.SettingsMap* self)
    {
        TreeTidy(self, 41, null);
        ReleaseSetNodeBase((std.SetNodeBaseHolder*)self);
    }

    internal static unsafe void ReleaseNodeLeafCore(std.NodeLeafCore* self)
    {
        ReleaseOwnedAux(self);
    }

    // ---- CColorPairs: map<eColorType, COLORREF> (ax, wm nodes) ----

    internal static unsafe void ReleaseColorPairsTreeAux(std.wr* a)
    {
        ReleaseOwnedAux(a);
    }

    internal static unsafe bool AreColorPairsTreeIteratorsEqual(std.ax.const_iterator* a, std.ax.const_iterator* _Right)
    {
        return TEqual(a, _Right);
    }

    internal static unsafe sbyte* GetColorPairsTreeNilFlag(nint _Pnode)
    {
        return (sbyte*)_Pnode + 33;
    }

    internal static unsafe void IncrementColorPairsTreeIterator(std.ax.const_iterator* a)
    {
        TreeStep(a, 33, true);
    }

    internal static unsafe std.ax.const_iterator* ConstructColorPairsTreeIterator(std.ax.const_iterator* a, std.wm._Node* _Pnode, std.ax* _Plist)
    {
        InitIterator(a, _Pnode, _Plist);
        return a;
    }

    internal static unsafe std.wm._Node** GetColorPairsTreeHead(std.ax* a)
    {
        return (std.wm._Node**)THead(a);
    }

    internal static unsafe std.wm._Node** GetColorPairsTreeRightLink(std.wm._Node* _Pnode)
    {
        return (std.wm._Node**)((byte*)_Pnode + 16);
    }

    internal static unsafe void DestroyColorPairsTree(std.ax* a)
    {
        TreeTidy(a, 33, null);
        DestroyNodeRoot((std.wk*)a);
    }

    // ---- map<_bstr_t, boost::shared_ptr<CFXTProfile>> (ady, aet nodes) ----

    internal static unsafe ulong GetProfileMapSize(std.ady* a)
    {
        return *(ulong*)((byte*)a + 24);
    }

    internal static unsafe std.aet._Node** GetProfileMapHead(std.ady* a)
    {
        return (std.aet._Node**)THead(a);
    }

    internal static unsafe std.ady.const_iterator* ConstructProfileMapIterator(std.ady.const_iterator* a, std.aet._Node* _Pnode, std.ady* _Plist)
    {
        InitIterator(a, _Pnode, _Plist);
        return a;
    }

    internal static unsafe std.aeq* GetProfileMapIteratorValue(std.ady.const_iterator* a)
    {
        return GetProfileMapNodeValue(*(std.aet._Node**)((byte*)a + 8));
    }

    internal static unsafe bool AreProfileMapIteratorsEqual(std.ady.const_iterator* a, std.ady.const_iterator* _Right)
    {
        return TEqual(a, _Right);
    }

    internal static unsafe void IncrementProfileMapIterator(std.ady.const_iterator* a)
    {
        TreeStep(a, 49, true);
    }

    internal static unsafe void DecrementProfileMapIterator(std.ady.const_iterator* a)
    {
        TreeStep(a, 49, false);
    }

    internal static unsafe sbyte* GetProfileMapNilFlag(std.aet._Node* _Pnode)
    {
        return (sbyte*)_Pnode + 49;
    }

    internal static unsafe std.aet._Node** GetProfileMapRightLink(std.aet._Node* _Pnode)
    {
        return (std.aet._Node**)((byte*)_Pnode + 16);
    }

    internal static unsafe std.aeq* GetProfileMapNodeValue(std.aet._Node* _Pnode)
    {
        return (std.aeq*)((byte*)_Pnode + 24);
    }

    /// <summary>equal_range: the lower- and upper-bound iterators, written into the pair.</summary>
    internal static unsafe std.aew* GetProfileMapEqualRange(std.ady* a, std.aew* b, _bstr_t* _Keyval)
    {
        InitIterator(b, (void*)TreeLbound(a, 49, v => IsLessThanBstr((_bstr_t*)v, _Keyval)), a);
        InitIterator((byte*)b + 16, (void*)TreeLbound(a, 49, v => !IsLessThanBstr(_Keyval, (_bstr_t*)v)), a);
        return b;
    }

    /// <summary>find: the lower bound when its key equals _Keyval, else the head (end()).</summary>
    internal static unsafe std.aet._Node* FindProfileMapNode(std.ady* a, _bstr_t* _Keyval)
    {
        byte* head = THead(a), where = (byte*)TreeLbound(a, 49, v => IsLessThanBstr((_bstr_t*)v, _Keyval));
        return (std.aet._Node*)(where == head || IsLessThanBstr(_Keyval, (_bstr_t*)(where + 24)) ? head : where);
    }

    internal static unsafe std.aet._Node* AllocateProfileMapNodes(ulong _Count, std.aet._Node* unused)
    {
        return (std.aet._Node*)AllocateElements(_Count, 56);
    }

    /// <summary>~_Node: destroys the stored pair.</summary>
    internal static unsafe void DestroyProfileMapNode(std.aet._Node* a)
    {
        DestroyProfileMapEntry((aep*)((byte*)a + 24));
    }

    /// <summary>~pair: the shared_ptr drops its count, then the _bstr_t key is released.</summary>
    internal static unsafe void DestroyProfileMapEntry(aep* a)
    {
        ReleaseSharedCount((boost.detail.shared_count*)((byte*)a + 16));
        FreeBstr((_bstr_t*)a);
    }

    /// <summary>~_Tree: each node's pair is destroyed before the node is freed, then the bases free the aux block.</summary>
    internal static unsafe void DestroyProfileMap(std.ady* a)
    {
        TreeTidy(a, 49, p => DestroyMapNodeChain(null, (std.aet._Node*)p));
        DestroyMapContainer((std.aer*)a);
    }

    internal static unsafe void ReleaseProfileMapAux(std.aex* a)
    {
        ReleaseOwnedAux(a);
    }

    // ---- _com_ptr_t holders ----

    internal static unsafe void AddRefAtmTrading(AtmTradingHolder* self)
    {
        ComSlotAddRef(self);
    }

    internal static unsafe void AddRefProfile(ProfileHolder* self)
    {
        ComSlotAddRef(self);
    }

    internal static unsafe void AddRefProfileSet(ProfileSetHolder* self)
    {
        ComSlotAddRef(self);
    }

    internal static unsafe void AddRefManualTrading(ManualTradingHolder* a)
    {
        ComSlotAddRef(a);
    }

    internal static unsafe void ReleaseAtmTrading(AtmTradingHolder* self)
    {
        ComSlotRelease(self);
    }

    internal static unsafe void ReleaseContext(ContextHolder* self)
    {
        ComSlotRelease(self);
    }

    internal static unsafe void ReleaseManualInfo(ManualInfoHolder* self)
    {
        ComSlotRelease(self);
    }

    internal static unsafe void ReleaseManualTrading(ManualTradingHolder* self)
    {
        ComSlotRelease(self);
    }

    internal static unsafe void ReleaseManualTradingInterface(ManualTradingHolder* a)
    {
        ReleaseManualTrading(a);
    }

    internal static unsafe void ReleaseProfile(ProfileHolder* self)
    {
        ComSlotRelease(self);
    }

    internal static unsafe void ReleaseProfileSet(ProfileSetHolder* self)
    {
        ComSlotRelease(self);
    }

    internal static unsafe void ReleaseTradingProfile(TradingProfileHolder* self)
    {
        ComSlotRelease(self);
    }

    internal static unsafe void ReleaseComHolderInterface(ComHolder* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe void ReleaseConnectionPointContainer(zy* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe void ReleaseConnectionPointInterface(abh* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe TradingProfileHolder* AssignTradingProfileInterface(TradingProfileHolder* a, IUnknown* pInterface)
    {
        return (TradingProfileHolder*)AssignComSlot(a, (long)pInterface);
    }

    internal static unsafe ProfileSetHolder* AssignProfileSetInterface(ProfileSetHolder* a, ITS_TradingCenter.ITC_TradingProfileS* pInterface)
    {
        return (ProfileSetHolder*)AssignComSlot(a, (long)pInterface);
    }

    internal static unsafe ProfileHolder* AssignProfileInterface(ProfileHolder* a, IUnknown* pInterface)
    {
        return (ProfileHolder*)AssignComSlot(a, (long)pInterface);
    }

    internal static unsafe abh* AssignConnectionPointInterface(abh* a, IConnectionPoint* pInterface)
    {
        return (abh*)AssignComSlot(a, (long)pInterface);
    }

    /// <summary>_com_ptr_t&lt;IFXTCurrentState&gt;::_QueryInterface on the trading object.</summary>
    internal static unsafe int QueryProfileInterface(ProfileHolder* self, ForexBoard.CFXTTrading* trading)
    {
        return ComSlotQuery(self, trading, CreateGuidCore());
    }

    /// <summary>_com_ptr_t&lt;IUnknown&gt;::_QueryInterface on the sink.</summary>
    internal static unsafe int QuerySinkUnknown(ComHolder* a, ForexBoard.CProfileDataSink* p)
    {
        return ComSlotQuery(a, p, GetIUnknownGuid());
    }

    /// <summary>
    /// _com_ptr_t&lt;ITC_TradingProfile&gt;::QueryStdInterfaces: a VT_DISPATCH or VT_UNKNOWN value is
    /// queried directly; anything else is converted to VT_DISPATCH, and on E_NOINTERFACE to
    /// VT_UNKNOWN, and the converted pointer is queried.
    /// </summary>
    internal static unsafe int QueryTradingProfileFromVariant(TradingProfileHolder* a, _variant_t* varSrc)
    {
        ushort vt = *(ushort*)varSrc;
        if (vt == 9 || vt == 13) return ComSlotQuery(a, *(void**)((byte*)varSrc + 8), GetTradingProfileGuid());
        long* buffer = stackalloc long[3];
        var dest = (tagVARIANT*)buffer;
        VariantInit(dest);
        int hr = VariantChangeType(dest, (tagVARIANT*)varSrc, 0, 9);
        if (hr >= 0) hr = ComSlotQuery(a, *(void**)((byte*)dest + 8), GetTradingProfileGuid());
        if (hr == -2147467262)
        {
            VariantInit(dest);
            hr = VariantChangeType(dest, (tagVARIANT*)varSrc, 0, 13);
            if (hr >= 0) hr = ComSlotQuery(a, *(void**)((byte*)dest + 8), GetTradingProfileGuid());
        }
        VariantClear(dest);
        return hr;
    }

    // ---- __uuidof and the profile sink's COM map ----

    internal static unsafe _GUID* CreateGuidCore()
    {
        return IidOf("IFXTCurrentState");
    }

    internal static unsafe _GUID* GetTradingProfileGuid()
    {
        return IidOf("ITC_TradingProfile");
    }

    internal static unsafe _GUID* GetIUnknownGuid()
    {
        return IidOf("IUnknown", "00000000-0000-0000-C000-000000000046");
    }

    static IntPtr profileSinkMap;

    /// <summary>
    /// CProfileDataSink::_GetEntries: one simple entry, the event interface it is advised with; the
    /// code does not name that interface, so its IID is the name-based one of "CProfileDataSink".
    /// </summary>
    internal static unsafe ATL._ATL_INTMAP_ENTRY* GetProfileSinkComMap()
    {
        return SimpleComMap(ref profileSinkMap, (IntPtr)IidOf("CProfileDataSink"));
    }

    private delegate int AtlCreatorArgFunc(IntPtr pv, IntPtr riid, IntPtr ppv, IntPtr dw);

    /// <summary>
    /// AtlInternalQueryInterface: IUnknown answers with the first entry; otherwise the first entry
    /// whose IID matches (or a blind entry, IID null) answers, a simple entry (pFunc 1) by the
    /// interface at pThis + dw, AddRef'd, any other through pFunc(pThis, iid, ppv, dw).
    /// </summary>
    internal static unsafe int AtlInternalQueryInterface(void* pThis, ATL._ATL_INTMAP_ENTRY* pEntries, _GUID* iid, void** ppvObject)
    {
        if (pThis == null || pEntries == null) return -2147024809;
        if (ppvObject == null) return -2147467261;
        *ppvObject = null;
        var e = (long*)pEntries;
        bool unknown = *(Guid*)iid == *(Guid*)GetIUnknownGuid();
        for (; e[2] != 0; e += 3)
        {
            bool blind = e[0] == 0;
            if (unknown || blind || *(Guid*)e[0] == *(Guid*)iid)
            {
                if (unknown || e[2] == 1)
                {
                    var pUnk = (IntPtr)((byte*)pThis + e[1]);
                    Marshal.AddRef(pUnk);
                    *ppvObject = (void*)pUnk;
                    return 0;
                }
                int hr = Marshal.GetDelegateForFunctionPointer<AtlCreatorArgFunc>((IntPtr)e[2])((IntPtr)pThis, (IntPtr)iid, (IntPtr)ppvObject, (IntPtr)e[1]);
                if (hr == 0 || !blind && hr < 0) return hr;
            }
        }
        return -2147467262;
    }

    /// <summary>
    /// CFXTProfile's reset. The code shows no state of CFXTProfile (no member, offset or other
    /// caller), and its handlers beside ResetProfile (UpdateQuote, SetProfileFlag, OnProfileStub)
    /// are empty stubs, so this one is too.
    /// </summary>
    internal static unsafe void iwp(ForexBoard.CFXTProfile* a)
    {
    }

    // ---- boost: intrusive_ptr of the sink, shared_count, bind ----

    /// <summary>intrusive_ptr_add_ref: the sink's COM reference count.</summary>
    internal static unsafe void AddRefProfileSinkIntrusivePtr(void* p)
    {
        AddRefSinkComObject((long)p);
    }

    internal static unsafe void ReleaseProfileSinkIntrusivePtr(void* p)
    {
        ReleaseSinkComObject((long)p);
    }

    private delegate void CountedBaseCall(IntPtr self);

    /// <summary>
    /// sp_counted_base::release: vptr 0, use_count_ 8, weak_count_ 12; the last use disposes the
    /// object (slot 1), the last weak reference destroys the count (slot 2).
    /// </summary>
    internal static unsafe void ReleaseCountedBase(void* pi)
    {
        if (Interlocked.Decrement(ref *(int*)((byte*)pi + 8)) != 0) return;
        VtblFn<CountedBaseCall>(pi, 1)((IntPtr)pi);
        if (Interlocked.Decrement(ref *(int*)((byte*)pi + 12)) == 0) VtblFn<CountedBaseCall>(pi, 2)((IntPtr)pi);
    }

    /// <summary>mf0 constructor: keeps the member-function pointer.</summary>
    internal static unsafe void jfp(boost._mfi.adt* a, d.adu f)
    {
        *(d.adu*)a = f;
    }

    internal static unsafe void jft(boost._mfi.adv* a, d.adw f)
    {
        *(d.adw*)a = f;
    }

    internal static unsafe void jgb(boost._mfi.aea* a, d.aeb f)
    {
        *(d.aeb*)a = f;
    }

    /// <summary>insert_iterator constructor: the container's address at 0, the position at 8.</summary>
    internal static unsafe void ConstructProfileMapInserter(std.adx* a, std.aek* _Cont, std.ady.iterator _Where)
    {
        *(std.aek**)a = _Cont;
        *(std.ady.iterator*)((byte*)a + 8) = _Where;
    }

    /// <summary>list2 of (value&lt;CTradingProfiles*&gt;, arg&lt;1&gt;): only the bound value is stored; the placeholder has no state.</summary>
    internal static unsafe void InitIteratorState(boost._bi.afi* a, boost._bi.aed a1, boost.cb a2)
    {
        *(boost._bi.aed*)a = a1;
    }

    // ---- ATL: static-data lock, thunks, module, window destructors ----

    /// <summary>CComCritSecLock::~CComCritSecLock: unlocks when still locked (m_cs @0, m_bLocked @8).</summary>
    internal static unsafe void DestroyCritSecLock(ATL.ir* a)
    {
        if (*((byte*)a + 8) != 0) ReleaseCritSecLock(a);
    }

    /// <summary>CComCritSecLock::Lock.</summary>
    internal static unsafe int AcquireCritSecLock(ATL.ir* a)
    {
        int hr = EnterCriticalSectionSafe(*(CComCriticalSection**)a);
        if (hr < 0) return hr;
        *((byte*)a + 8) = 1;
        return 0;
    }

    /// <summary>CComCritSecLock::Unlock.</summary>
    internal static unsafe void ReleaseCritSecLock(ATL.ir* a)
    {
        LeaveCriticalSectionSafe(*(CComCriticalSection**)a);
        *((byte*)a + 8) = 0;
    }

    /// <summary>__AllocStdCallThunk: an executable block for one 22-byte _stdcallthunk.</summary>
    internal static unsafe void* __AllocStdCallThunk()
    {
        return VirtualAlloc(0, 22, 0x3000, 0x40);
    }

    internal static unsafe void __FreeStdCallThunk(void* pThunk)
    {
        VirtualFree(pThunk, 0, 0x8000);
    }

    /// <summary>
    /// _stdcallthunk::Init (x64): mov rcx, pThis; mov rax, proc; jmp rax; then the instruction
    /// cache is flushed for the 22 bytes.
    /// </summary>
    internal static unsafe int InitStdCallThunk(ATL._stdcallthunk* a, ulong proc, void* pThis)
    {
        var b = (byte*)a;
        *(ushort*)b = 0xB948;
        *(ulong*)(b + 2) = (ulong)pThis;
        *(ushort*)(b + 10) = 0xB848;
        *(ulong*)(b + 12) = proc;
        *(ushort*)(b + 20) = 0xE0FF;
        FlushInstructionCache(GetCurrentProcess(), a, 22);
        return 1;
    }

    /// <summary>~CWindowImplRoot (the thunk member frees its code block).</summary>
    internal static unsafe void DestroyWindowImplRoot(ATL.wj* a)
    {
        FreeWindowImplThunk((ATL.vs*)a);
    }

    /// <summary>CWindowImplBaseT::WindowProc, which the window procedure forwards to.</summary>
    internal static unsafe long ForwardMessageToWindowProc(HWND__* hWnd, uint uMsg, ulong wParam, long lParam)
    {
        return (long)AtlWindowProc((IntPtr)hWnd, uMsg, (UIntPtr)wParam, (IntPtr)lParam);
    }

    internal static unsafe void ReleaseMapContainerCore(ATL.MapContainerCore* self)
    {
        DestroyWindowImplRoot((ATL.wj*)self);
    }

    internal static unsafe void ReleaseSetBaseCore(ATL.SetBaseCore* self)
    {
        DestroyWindowImplRoot((ATL.wj*)self);
    }

    internal static unsafe void ReleaseButtonBaseCore(WTL.ButtonBaseCore* self)
    {
        DestroyWindowImplRoot((ATL.wj*)self);
    }

    internal static unsafe void ReleaseCollectionCore(ATL.CollectionCore* self)
    {
        DestroyWindowImplRoot((ATL.wj*)self);
    }

    /// <summary>~CNumberEditCtrl: its window base (CWindowImpl) goes.</summary>
    internal static unsafe void ReleaseNumberEditor(WTLControls.NumberEditors.CNumberEditCtrl* self)
    {
        ReleaseMapContainer((ATL.MapContainerHolder*)self);
    }

    /// <summary>~CButtonST: the colour map member, then the window base.</summary>
    internal static unsafe void ReleaseButtonST(CButtonST* self)
    {
        ClearColorPairs(GetButtonColorPairs(self));
        DestroyWindowImplRoot((ATL.wj*)self);
    }

    private delegate void AtlTermFunc(IntPtr dw);

    /// <summary>
    /// ~CComModule, that is CAtlModule::Term: vptr 0, cbSize 8, m_pTermFuncs 16 (elements pFunc,
    /// dw, pNext), m_csStaticDataInitAndTypeInfo 24, m_pGIT 64. The term functions run and are
    /// freed, the GIT is released, the section deleted and cbSize zeroed, so a second call does nothing.
    /// </summary>
    internal static unsafe void ReleaseComModule(ATL.CComModule* self)
    {
        var m = (byte*)self;
        if (*(uint*)(m + 8) == 0) return;
        for (var e = *(long**)(m + 16); e != null;)
        {
            Marshal.GetDelegateForFunctionPointer<AtlTermFunc>((IntPtr)e[0])((IntPtr)e[1]);
            var next = (long*)e[2];
            delete(e);
            e = next;
        }
        *(long*)(m + 16) = 0;
        ComSlotRelease(m + 64);
        DeleteCriticalSectionSafe((CComCriticalSection*)(m + 24));
        *(uint*)(m + 8) = 0;
    }

    // ---- GDI, safe arrays, archives ----

    /// <summary>CDC::FillSolidRect(x, y, cx, cy, clr).</summary>
    internal static unsafe void FillSolidRectBySize(ClipRegionHolder* a, int x, int y, int cx, int cy, uint clr)
    {
        int* rect = stackalloc int[4] { x, y, x + cx, y + cy };
        FillSolidRect(a, (tagRECT*)rect, clr);
    }

    /// <summary>CComSafeArray::Destroy.</summary>
    internal static unsafe int DestroySafeArray(ATL.vm* a)
    {
        return UnlockAndDestroySafeArray((ATL.SafeArrayHolder*)a);
    }

    /// <summary>A rect is four LONG properties, left, top, right and bottom, in the archive's format.</summary>
    internal static unsafe void ReadNm(mcstg_helpers.CMCStgLoadArhive* _arch, tagRECT* _obj)
    {
        for (int i = 0; i < 4; i++) ThrowOnFailedHresult(ArchiveField(_arch, false, RectFields[i], (int*)_obj + i, 4));
    }

    internal static unsafe void WriteNm(mcstg_helpers.CMCStgSaveArhive* _arch, tagRECT* _obj)
    {
        for (int i = 0; i < 4; i++) ThrowOnFailedHresult(ArchiveField(_arch, true, RectFields[i], (int*)_obj + i, 4));
    }

    private static readonly string[] RectFields = { "left", "top", "right", "bottom" };
}
