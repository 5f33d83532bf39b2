// The members that Module1.LoaderHolders.cs and Module1.RequestHandler.cs call: the uint-keyed maps
// std.bs/bl, the uint set std.bp and the int-keyed map std.sw, the COM holders with their IIDs and
// COM maps, the boost shared_ptr/bind/exception plumbing, _bstr_t and CString pieces, critical
// sections and the BugSlayer diagnostics.
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

internal unsafe partial class Module1
{
    // ---- the trees std.bs, std.bl, std.bp and std.sw (VC9 _Tree, the layout of TreeStep) ----

    /// <summary>
    /// Value sizes from the allocators' max_size: bs uint → 8 plain bytes (16), bl uint → 64 bytes
    /// (72), sw int → _variant_t (32); bp is a set of uint (4), used only for membership. _Isnil
    /// follows _Color right after the value at 24.
    /// </summary>
    const int BsNil = 41, BlNil = 97, BpNil = 29, SwNil = 57;

    /// <summary>
    /// The VC9 _Tree copy constructor: a new aux object that points back at the copy, a head node
    /// (black, nil), then _Copy of the source's nodes (the plain values copied as bytes) with the
    /// leftmost and rightmost links.
    /// </summary>
    static void TreeCopy(void* map, void* source, int nil, ulong nodeSize)
    {
        long* m = (long*)map, head = (long*)@new(nodeSize);
        m[0] = (long)@new(8);
        *(long*)m[0] = (long)map;
        head[0] = head[1] = head[2] = (long)head;
        ((byte*)head)[nil - 1] = ((byte*)head)[nil] = 1;
        m[2] = (long)head;
        long root = TreeCopyNodes(((long*)((long*)source)[2])[1], (long)head, (long)head, nil, nodeSize), l = root, r = root;
        head[1] = root;
        m[3] = ((long*)source)[3];
        while (!TreeIsNil(l, nil) && !TreeIsNil(((long*)l)[0], nil))
        {
            l = ((long*)l)[0];
        }
        while (!TreeIsNil(r, nil) && !TreeIsNil(((long*)r)[2], nil))
        {
            r = ((long*)r)[2];
        }
        head[0] = l;
        head[2] = r;
    }

    static long TreeCopyNodes(long source, long parent, long head, int nil, ulong nodeSize)
    {
        if (TreeIsNil(source, nil))
        {
            return head;
        }
        long* n = (long*)@new(nodeSize);
        Buffer.MemoryCopy((byte*)source + 24, n + 3, (long)nodeSize - 24, nil - 23);
        n[1] = parent;
        n[0] = TreeCopyNodes(((long*)source)[0], (long)n, head, nil, nodeSize);
        n[2] = TreeCopyNodes(((long*)source)[2], (long)n, head, nil, nodeSize);
        return (long)n;
    }

    /// <summary>
    /// _Lbound of each tree (ghr, gmf, gpj and hum, which wrap it, are lower_bound): the leftmost
    /// node whose key is not less than *_Keyval, or the head.
    /// </summary>
    internal static unsafe std.go._Node* ghq(std.bs* a, uint* _Keyval)
    {
        uint key = *_Keyval;
        return (std.go._Node*)TreeLbound(a, BsNil, v => *(uint*)v < key);
    }

    internal static unsafe std.bs.const_iterator* ghs(std.bs.const_iterator* a, std.go._Node* _Pnode, std.bs* _Plist)
    {
        return (std.bs.const_iterator*)InitIterator(a, _Pnode, _Plist);
    }

    /// <summary>
    /// ghu is the const_iterator's ++ (the one the iterator's own operator reaches), gjw its --.
    /// </summary>
    internal static unsafe void ghu(std.bs.const_iterator* a)
    {
        TreeStep(a, BsNil, true);
    }

    internal static unsafe void gjw(std.bs.const_iterator* a)
    {
        TreeStep(a, BsNil, false);
    }

    internal static unsafe std.gm* gih(std.go._Node* _Pnode)
    {
        return (std.gm*)((byte*)_Pnode + 24);
    }

    internal static unsafe std.gm* gii(std.bs.const_iterator* a)
    {
        return gih(((std.go._Node**)a)[1]);
    }

    internal static unsafe bool gji(std.bs.const_iterator* a, std.bs.const_iterator* _Right)
    {
        return TEqual(a, _Right);
    }

    internal static unsafe sbyte* gjv(long _Pnode)
    {
        return (sbyte*)_Pnode + BsNil;
    }

    internal static unsafe std.go._Node** gkd(std.bs* a)
    {
        return *(std.go._Node***)((byte*)a + 16);
    }

    internal static unsafe std.go._Node** gkj(std.go._Node* _Pnode)
    {
        return (std.go._Node**)_Pnode + 2;
    }

    internal static unsafe std.go._Node* giu(ulong _Count, long __unnamed001)
    {
        return (std.go._Node*)AllocateElements(_Count, 48);
    }

    /// <summary>
    /// ~_Container_base_aux_alloc_real: frees the aux object whose pointer the container holds at 0.
    /// </summary>
    internal static unsafe void gjb(std.ha* a)
    {
        ReleaseOwnedAux(a);
    }

    internal static unsafe void gkm(std.bs* a)
    {
        TreeTidy(a, BsNil, null);
        gjf((std.he*)a);
    }

    internal static unsafe std.ht._Node* gme(std.bl* a, uint* _Keyval)
    {
        uint key = *_Keyval;
        return (std.ht._Node*)TreeLbound(a, BlNil, v => *(uint*)v < key);
    }

    internal static unsafe std.bl.const_iterator* gmg(std.bl.const_iterator* a, std.ht._Node* _Pnode, std.bl* _Plist)
    {
        return (std.bl.const_iterator*)InitIterator(a, _Pnode, _Plist);
    }

    /// <summary>
    /// gmo is the const_iterator's ++ (the one the iterator's own operator reaches), gmj its --.
    /// </summary>
    internal static unsafe void gmo(std.bl.const_iterator* a)
    {
        TreeStep(a, BlNil, true);
    }

    internal static unsafe void gmj(std.bl.const_iterator* a)
    {
        TreeStep(a, BlNil, false);
    }

    internal static unsafe bool gml(std.bl.const_iterator* a, std.bl.const_iterator* _Right)
    {
        return TEqual(a, _Right);
    }

    internal static unsafe std.hy* gpe(std.ht._Node* _Pnode)
    {
        return (std.hy*)((byte*)_Pnode + 24);
    }

    internal static unsafe std.hy* gpf(std.bl.const_iterator* a)
    {
        return gpe(((std.ht._Node**)a)[1]);
    }

    internal static unsafe std.ht._Node* gmw(ulong _Count, long __unnamed001)
    {
        return (std.ht._Node*)AllocateElements(_Count, 104);
    }

    internal static unsafe std.ht._Node** gnb(std.bl* a)
    {
        return *(std.ht._Node***)((byte*)a + 16);
    }

    internal static unsafe sbyte* gne(long _Pnode)
    {
        return (sbyte*)_Pnode + BlNil;
    }

    internal static unsafe std.ht._Node** gnf(std.ht._Node* _Pnode)
    {
        return (std.ht._Node**)_Pnode + 2;
    }

    /// <summary>
    /// ~_Node of std.bl: destroys the node's value. Its key is a plain uint; the 64-byte mapped part
    /// is declared nowhere in the module (no member reads it), so no destructor of it is known here.
    /// </summary>
    internal static unsafe void glr(std.ht._Node* a)
    {
    }

    internal static unsafe void glj(std.hp* a)
    {
        ReleaseOwnedAux(a);
    }

    internal static unsafe void gmb(std.bl* a)
    {
        TreeTidy(a, BlNil, n => glu(null, (std.ht._Node*)n));
        gln((std.hw*)a);
    }

    internal static unsafe std.ik._Node* gpi(std.bp* a, uint* _Keyval)
    {
        uint key = *_Keyval;
        return (std.ik._Node*)TreeLbound(a, BpNil, v => *(uint*)v < key);
    }

    internal static unsafe std.bp.iterator* gqr(std.bp.iterator* a, std.ik._Node* _Pnode, std.bp* _Plist)
    {
        return (std.bp.iterator*)InitIterator(a, _Pnode, _Plist);
    }

    internal static unsafe bool gpn(std.bp.const_iterator* a, std.bp.const_iterator* _Right)
    {
        return TEqual(a, _Right);
    }

    internal static unsafe void gov(std.bp.const_iterator* a)
    {
        TreeStep(a, BpNil, true);
    }

    internal static unsafe sbyte* gqh(long _Pnode)
    {
        return (sbyte*)_Pnode + BpNil;
    }

    internal static unsafe std.ik._Node** gqj(std.ik._Node* _Pnode)
    {
        return (std.ik._Node**)_Pnode + 2;
    }

    internal static unsafe void gok(std.im* a)
    {
        ReleaseOwnedAux(a);
    }

    internal static unsafe void gpb(std.bp* a)
    {
        TreeTidy(a, BpNil, null);
        goo((std.it*)a);
    }

    internal static unsafe void gnv(std.bp* a, std.bp* _Right)
    {
        TreeCopy(a, _Right, BpNil, 32);
    }

    internal static unsafe std.te._Node* hvm(std.sw* a, int* _Keyval)
    {
        long key = (long)_Keyval;
        return (std.te._Node*)TreeLbound(a, SwNil, v => IsIntKeyLess(null, (int*)v, (int*)key));
    }

    internal static unsafe std.te._Node** huo(std.sw* a)
    {
        return *(std.te._Node***)((byte*)a + 16);
    }

    internal static unsafe std.sw.const_iterator* huv(std.sw.const_iterator* a)
    {
        ConstructIteratorBaseAux((std._Iterator_base_aux*)a);
        ((long*)a)[1] = 0;
        return a;
    }

    internal static unsafe std.sw.const_iterator* huv(std.sw.const_iterator* a, std.te._Node* _Pnode, std.sw* _Plist)
    {
        return (std.sw.const_iterator*)InitIterator(a, _Pnode, _Plist);
    }

    internal static unsafe std.tb* huw(std.sw.const_iterator* a)
    {
        return hvh(((std.te._Node**)a)[1]);
    }

    internal static unsafe bool huy(std.sw.const_iterator* a, std.sw.const_iterator* _Right)
    {
        return TEqual(a, _Right);
    }

    /// <summary>
    /// hvt is the const_iterator's ++ (reached through hux, the iterator's ++ huc), hwc its --.
    /// </summary>
    internal static unsafe void hvt(std.sw.const_iterator* a)
    {
        TreeStep(a, SwNil, true);
    }

    internal static unsafe void hwc(std.sw.const_iterator* a)
    {
        TreeStep(a, SwNil, false);
    }

    internal static unsafe sbyte* hvd(std.te._Node* _Pnode)
    {
        return (sbyte*)_Pnode + SwNil;
    }

    internal static unsafe std.te._Node** hvg(std.te._Node* _Pnode)
    {
        return (std.te._Node**)_Pnode + 2;
    }

    internal static unsafe std.tb* hvh(std.te._Node* _Pnode)
    {
        return (std.tb*)((byte*)_Pnode + 24);
    }

    internal static unsafe std.te._Node* hwv(ulong _Count, std.te._Node* __unnamed001)
    {
        return (std.te._Node*)AllocateElements(_Count, 64);
    }

    /// <summary>
    /// ~_Node of std.sw: the value pair&lt;const int, _variant_t&gt; (the only 24-byte type with a
    /// destructor among the module's values), so the variant at 32 is cleared.
    /// </summary>
    internal static unsafe void hxb(std.te._Node* a)
    {
        VariantClear((tagVARIANT*)((byte*)a + 32));
    }

    internal static unsafe void hus(std.to* a)
    {
        ReleaseOwnedAux(a);
    }

    internal static unsafe void htn(std.sw* a)
    {
        TreeTidy(a, SwNil, n => hvq(null, (std.te._Node*)n));
        hue((std.tc*)a);
    }

    /// <summary>
    /// _Iterator_base_aux(): no container yet.
    /// </summary>
    internal static unsafe std._Iterator_base_aux* ConstructIteratorBaseAux(std._Iterator_base_aux* a)
    {
        return ClearIteratorBase(a);
    }

    // ---- COM holders (_com_ptr_t: one interface slot), their IIDs and the COM maps ----

    internal static unsafe void AddRefUnknownPtr(UnknownPtr* a)
    {
        ComSlotAddRef(a);
    }

    internal static unsafe void ReleaseUnknownPtr(UnknownPtr* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe int QueryUnknownPtr(UnknownPtr* a, ATL.rp* p)
    {
        return ComSlotQuery(a, p, GetUuidOfUnknown());
    }

    internal static unsafe void ReleaseSeriaDataAccessPtr(SeriaDataAccessPtr* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe void AddRefBufferGetDataPtr(BufferGetDataPtr* a)
    {
        ComSlotAddRef(a);
    }

    internal static unsafe void ReleaseBufferGetDataPtr(BufferGetDataPtr* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe void AddRefPriceVolumesPtr(PriceVolumesPtr* a)
    {
        ComSlotAddRef(a);
    }

    internal static unsafe void ReleasePriceVolumesPtr(PriceVolumesPtr* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe int CreateManagePriceSeriesPtrInstance(ManagePriceSeriesPtr* a, _GUID* clsid, IUnknown* pOuter, uint dwClsContext)
    {
        return ComSlotCreate(a, clsid, pOuter, dwClsContext, GetUuidOfManagePriceSeries());
    }

    internal static unsafe ManagePriceSeriesPtr* AssignInterfaceToManagePriceSeriesPtr(ManagePriceSeriesPtr* a, long p)
    {
        return (ManagePriceSeriesPtr*)AssignComSlot(a, p);
    }

    internal static unsafe void ReleaseManagePriceSeriesPtr(ManagePriceSeriesPtr* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe SeriesManagePtr* AssignInterfaceToSeriesManagePtr(SeriesManagePtr* a, long p)
    {
        return (SeriesManagePtr*)AssignComSlot(a, p);
    }

    internal static unsafe void ReleaseSeriesManagePtr(SeriesManagePtr* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe UserSinkPtr* AssignInterfaceToUserSinkPtr(UserSinkPtr* a, long p)
    {
        return (UserSinkPtr*)AssignComSlot(a, p);
    }

    internal static unsafe void ReleaseUserSinkPtr(UserSinkPtr* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe void ReleaseSeriaPtr(SeriaPtr* a)
    {
        ComSlotRelease(a);
    }

    internal static unsafe void AddRefRequestInfoPtr(RequestInfoPtr* a)
    {
        ComSlotAddRef(a);
    }

    internal static unsafe void ReleaseRequestInfoPtr(RequestInfoPtr* a)
    {
        ComSlotRelease(a);
    }

    /// <summary>
    /// The holders' __uuidof, each read by the GetIID that precedes the holder's Attach:
    /// GetSeriaDataAccessIid → SeriaDataAccessPtr,
    /// GetBufferGetDataIid → BufferGetDataPtr, GetPriceVolumesIid → PriceVolumesPtr, GetSeriaIid → SeriaPtr,
    /// GetUserSinkIid → UserSinkPtr, GetUnknownIid → UnknownPtr; GetManagePriceSeriesIid is
    /// ManagePriceSeriesPtr's, whose CreateInstance needs it.
    /// </summary>
    internal static unsafe _GUID* GetUuidOfSeriaDataAccess()
    {
        return IidOf("ImcSeriaDataAccess");
    }

    internal static unsafe _GUID* GetUuidOfBufferGetData()
    {
        return IidOf("IBufferGetData");
    }

    internal static unsafe _GUID* GetUuidOfPriceVolumes()
    {
        return IidOf("IBufferGetPriceVolumes");
    }

    internal static unsafe _GUID* GetUuidOfManagePriceSeries()
    {
        return IidOf("IManagePriceSeries");
    }

    internal static unsafe _GUID* GetUuidOfSeria()
    {
        return IidOf("ImcSeria");
    }

    internal static unsafe _GUID* GetUuidOfUserSink()
    {
        return IidOf("IUserSink");
    }

    internal static unsafe _GUID* GetUuidOfUnknown()
    {
        return IidOf("IUnknown", "00000000-0000-0000-C000-000000000046");
    }

    static IntPtr userSinkMap, requestInfoMap;

    /// <summary>
    /// The COM map of the user sink helper: IUserSink, the interface it implements, at offset 0.
    /// </summary>
    internal static unsafe ATL._ATL_INTMAP_ENTRY* GetUserSinkComMap()
    {
        return SimpleComMap(ref userSinkMap, (IntPtr)GetUuidOfUserSink());
    }

    internal static unsafe ATL._ATL_INTMAP_ENTRY* GetRequestInfoComMap()
    {
        return SimpleComMap(ref requestInfoMap, (IntPtr)IidOf("IRequestInfo"));
    }

    /// <summary>
    /// ~sink of the user sink helper: the object is its IUserSink vtable pointer and, at 8, the
    /// CComObjectRootEx count; the module declares no other member, so its root base's destructor
    /// is what runs.
    /// </summary>
    internal static unsafe void DestroyUserSinkHelper(sink_helper.details.rr* a)
    {
        DestroyComObjectRootBase((ATL.CComObjectRootBase*)((byte*)a + 8));
    }

    /// <summary>
    /// CComObjectRootEx&lt;CComMultiThreadModel&gt;::InternalAddRef / InternalRelease on m_dwRef.
    /// </summary>
    internal static unsafe uint IncrementComObjectRefCount(int* p)
    {
        return (uint)Interlocked.Increment(ref *p);
    }

    internal static unsafe uint DecrementComObjectRefCount(int* p)
    {
        return (uint)Interlocked.Decrement(ref *p);
    }

    // ---- boost: shared_ptr, weak_ptr, enable_shared_from_this, bind, intrusive_ptr, exception ----

    /// <summary>
    /// sp_counted_base (vptr 0, use_count_ 8, weak_count_ 12): add_ref_copy, use_count and
    /// weak_release, whose last reference destroys the count object (slot 2).
    /// </summary>
    internal static unsafe void AddRefCountedBase(long pi)
    {
        Interlocked.Increment(ref *(int*)(pi + 8));
    }

    internal static unsafe int GetCountedBaseUseCount(long pi)
    {
        return *(int*)(pi + 8);
    }

    internal static unsafe void WeakReleaseCountedBase(long pi)
    {
        if (Interlocked.Decrement(ref *(int*)(pi + 12)) == 0)
        {
            VtblFn<CountedBaseCall>((void*)pi, 2)((IntPtr)pi);
        }
    }

    /// <summary>
    /// ~sp_counted_base: boost's body is empty; the derived count's dispose did the work.
    /// </summary>
    internal static unsafe void DestroyCountedBase(boost.detail.sp_counted_base* a)
    {
    }

    /// <summary>
    /// shared_ptr (px 0, shared_count 8): the destructor and the copy constructor.
    /// </summary>
    internal static unsafe void DestroyRequestHandlerSharedPtr(boost.RequestHandlerSharedPtr* a)
    {
        ReleaseSharedCount((boost.detail.shared_count*)((byte*)a + 8));
    }

    internal static unsafe boost.RequestHandlerSharedPtr* CopyRequestHandlerSharedPtr(boost.RequestHandlerSharedPtr* a, boost.RequestHandlerSharedPtr* r)
    {
        *(long*)a = *(long*)r;
        CopySharedCount((boost.detail.shared_count*)((byte*)a + 8), (boost.detail.shared_count*)((byte*)r + 8));
        return a;
    }

    /// <summary>
    /// weak_ptr (px 0, weak_count 8): the empty constructor and the destructor.
    /// </summary>
    internal static unsafe boost.RequestHandlerWeakPtr* InitRequestHandlerWeakPtr(boost.RequestHandlerWeakPtr* a)
    {
        *(long*)a = 0;
        InitEmptyWeakCount((boost.detail.weak_count*)((byte*)a + 8));
        return a;
    }

    internal static unsafe void DestroyRequestHandlerWeakPtr(boost.RequestHandlerWeakPtr* a)
    {
        DestroyWeakCount((boost.detail.weak_count*)((byte*)a + 8));
    }

    /// <summary>
    /// enable_shared_from_this::_internal_accept_owner: an expired weak_this_ is pointed at py with
    /// the owner's count (weak_add_ref on the new count, weak_release of the old one).
    /// </summary>
    internal static unsafe void AcceptRequestHandlerOwner(boost.RequestHandlerSharedFromThis* pe, boost.RequestHandlerSharedPtr* ppx, PowerLanguage.PLDataLoader.Native.CRequestHandlerImpl* py)
    {
        var pn = (long*)((byte*)pe + 8);
        if (GetWeakCountUseCount((boost.detail.weak_count*)pn) != 0)
        {
            return;
        }
        long pi = *(long*)((byte*)ppx + 8);
        if (pi != *pn)
        {
            if (pi != 0)
            {
                Interlocked.Increment(ref *(int*)(pi + 12));
            }
            DestroyWeakCount((boost.detail.weak_count*)pn);
            *pn = pi;
        }
        *(void**)pe = py;
    }

    /// <summary>
    /// ~CRequestHandlerImpl: the only part of the handler the module declares is its
    /// enable_shared_from_this base, taken at offset 0; its weak_this_ is released.
    /// </summary>
    internal static unsafe void DestroyRequestHandler(PowerLanguage.PLDataLoader.Native.CRequestHandlerImpl* a)
    {
        DestroyRequestHandlerSharedFromThis((boost.RequestHandlerSharedFromThis*)a);
    }

    /// <summary>
    /// The bound call of a handler member with (int, VARIANT): bind_t holds the member-function
    /// pointer (8 bytes) then list3 (re) = storage3 (rf) : storage2 (rg) : storage1 (rb) of
    /// value&lt;shared_ptr&gt; at 0, value&lt;int&gt; at 16 and value&lt;VARIANT&gt; at 24.
    /// </summary>
    internal static unsafe void hgf(boost._bi.qx* a)
    {
        hgo((boost._bi.re*)((byte*)a + 8));
    }

    internal static unsafe void hgk(boost._bi.rb* a)
    {
        hgl((boost._bi.rc*)a);
    }

    internal static unsafe boost._bi.rf* hjn(boost._bi.rf* a, boost._bi.rf* b)
    {
        hjq((boost._bi.rb*)a, (boost._bi.rb*)b);
        Buffer.MemoryCopy((byte*)b + 16, (byte*)a + 16, 32, 32);
        return a;
    }

    internal static unsafe boost._mfi.qk* InitHandlerMemberFunctionPtr(boost._mfi.qk* a, c.ql f)
    {
        *(c.ql*)a = f;
        return a;
    }

    /// <summary>
    /// storage2&lt;int&amp;, VARIANT&amp;&gt;: the two argument references.
    /// </summary>
    internal static unsafe boost._bi.rx* hmz(boost._bi.rx* a, int* a1, tagVARIANT* a2)
    {
        hna((boost._bi.ry*)a, a1);
        *(tagVARIANT**)((byte*)a + 8) = a2;
        return a;
    }

    /// <summary>
    /// intrusive_ptr_add_ref / intrusive_ptr_release of LocalRPC's CTaskCounter, the base at 0 of the
    /// tasks: vptr 0, reference count 8; the last release deletes through the virtual destructor.
    /// </summary>
    internal static unsafe void AddRefTaskCounter(long p)
    {
        Interlocked.Increment(ref *(int*)(p + 8));
    }

    delegate IntPtr DeletingDestructor(IntPtr self, uint flags);

    internal static unsafe void ReleaseTaskCounter(long p)
    {
        if (Interlocked.Decrement(ref *(int*)(p + 8)) == 0)
        {
            VtblFn<DeletingDestructor>((void*)p, 0)((IntPtr)p, 1);
        }
    }

    /// <summary>
    /// ~CTaskCounter: the counter holds nothing but its count.
    /// </summary>
    internal static unsafe void DestroyTaskCounter(LocalRPC.CTaskCounter* a)
    {
    }

    /// <summary>
    /// refcount_ptr&lt;error_info_container&gt;::add_ref / release: the container's add_ref (slot 3)
    /// and release (slot 4).
    /// </summary>
    internal static unsafe void AddRefErrorInfoContainerRefPtr(boost.exception_detail.sm* a)
    {
        if (*(long*)a != 0)
        {
            VtblFn<CountedBaseCall>(*(void**)a, 3)(*(IntPtr*)a);
        }
    }

    internal static unsafe void ReleaseErrorInfoContainerRefPtr(boost.exception_detail.sm* a)
    {
        if (*(long*)a != 0)
        {
            VtblFn<CountedBaseCall>(*(void**)a, 4)(*(IntPtr*)a);
        }
    }

    /// <summary>
    /// boost::exception's assignment (copy_boost_exception is *a = *b): data_ at 8 shared,
    /// throw_function_ at 16, throw_file_ at 24 and throw_line_ at 32 copied.
    /// </summary>
    internal static unsafe boost.exception* AssignBoostException(boost.exception* a, boost.exception* b)
    {
        AssignErrorInfoContainerRefPtr((boost.exception_detail.sm*)((byte*)a + 8), (boost.exception_detail.sm*)((byte*)b + 8));
        Buffer.MemoryCopy((byte*)b + 16, (byte*)a + 16, 20, 20);
        return a;
    }

    /// <summary>
    /// ~std::exception (vptr 0, what 8, doFree 16): a message the exception owns is freed.
    /// </summary>
    internal static unsafe void DestroyStdException(std.exception* a)
    {
        long* e = (long*)a;
        if ((int)e[2] != 0)
        {
            free((void*)e[1]);
        }
        e[1] = e[2] = 0;
    }

    // ---- _bstr_t, std::string, CString ----

    internal static unsafe uint AddRefBstrData(long data)
    {
        return (uint)Interlocked.Increment(ref *(int*)(data + 16));
    }

    /// <summary>
    /// _bstr_t(const char*): the ANSI string widened into a new BSTR (ConvertStringToBSTR); a null s
    /// gives data with a null BSTR, as comutil does.
    /// </summary>
    internal static unsafe _bstr_t* InitBstrFromAnsi(_bstr_t* a, sbyte* s)
    {
        return InitBstrFromString(a, s == null ? null : new string(s));
    }

    internal static unsafe void DestroyBstr(_bstr_t* a)
    {
        FreeBstr(a);
    }

    internal static unsafe char* GetBstrConstChars(_bstr_t* a)
    {
        return GetBstrWideString(a);
    }

    /// <summary>
    /// std::string::c_str (VC9, x64): the aux pointer at 0, the 16-byte buffer or the character
    /// pointer at 16, the size at 32 and the capacity at 40; from a capacity of 16 the characters
    /// are on the heap.
    /// </summary>
    internal static unsafe sbyte* GetStdStringChars(std.pc* a)
    {
        byte* s = (byte*)a;
        return *(ulong*)(s + 40) < 16 ? (sbyte*)(s + 16) : *(sbyte**)(s + 16);
    }

    /// <summary>
    /// The default string manager, the CString constructor from a manager and GetBuffer, on
    /// CSimpleStringT&lt;wchar_t&gt;.
    /// </summary>
    internal static unsafe ATL.IAtlStringMgr* GetDefaultStringManager()
    {
        return GetDefaultAtlStringManager();
    }

    internal static unsafe ATL.CSimpleStringT* ConstructSimpleStringWithManager(ATL.CSimpleStringT* a, ATL.IAtlStringMgr* pStringMgr)
    {
        ConstructAtlString((ATL.CSimpleStringT*)a, pStringMgr);
        return a;
    }

    internal static unsafe char* GetSimpleStringBuffer(ATL.CSimpleStringT* a, int nMinBufferLength)
    {
        return GetAtlStringBuffer((ATL.CSimpleStringT*)a, nMinBufferLength);
    }

    /// <summary>
    /// AtlGetStringResourceImage: a string-table block holds 16 counted strings (a length word, then
    /// the characters); id's string is the (id % 16)-th, null when it is past the block or empty.
    /// </summary>
    internal static unsafe ATL.ATLSTRINGRESOURCEIMAGE* GetStringResourceImage(HINSTANCE__* hInstance, HRSRC__* hResource, uint id)
    {
        var image = (byte*)LockResource(LoadResource(hInstance, hResource));
        if (image == null)
        {
            return null;
        }
        byte* end = image + SizeofResource(hInstance, hResource);
        for (uint i = id & 15; i > 0 && image < end; i--)
        {
            image += 2 + *(ushort*)image * 2;
        }
        return image >= end || *(ushort*)image == 0 ? null : (ATL.ATLSTRINGRESOURCEIMAGE*)image;
    }

    // ---- critical sections, dates, BugSlayer diagnostics ----

    /// <summary>
    /// CComSafeDeleteCriticalSection: the 40-byte section then m_bInitialized at 40. A section that
    /// was initialized is deleted once by the destructor.
    /// </summary>
    internal static unsafe ATL.CComSafeDeleteCriticalSection* InitSafeDeleteCriticalSection(ATL.CComSafeDeleteCriticalSection* a)
    {
        ZeroComCriticalSection((ATL.CComCriticalSection*)a);
        *((byte*)a + 40) = 0;
        return a;
    }

    internal static unsafe void DestroySafeDeleteCriticalSection(ATL.CComSafeDeleteCriticalSection* a)
    {
        if (*((byte*)a + 40) != 0)
        {
            *((byte*)a + 40) = 0;
            DeleteComCriticalSection((ATL.CComCriticalSection*)a);
        }
    }

    internal static unsafe BugSlayerUtil.CComAutoCriticalSection* InitBugSlayerAutoCriticalSection(BugSlayerUtil.CComAutoCriticalSection* a)
    {
        ZeroComCriticalSection((ATL.CComCriticalSection*)a);
        InitializeCriticalSection((_RTL_CRITICAL_SECTION*)a);
        return a;
    }

    internal static unsafe bool IsDateTimeAtOrAfter(tsDateTime.SDateTime* a, tsDateTime.SDateTime* b)
    {
        return *(long*)a >= *(long*)b;
    }

    internal static unsafe bool IsDateTimeAtOrBefore(tsDateTime.SDateTime* a, tsDateTime.SDateTime* b)
    {
        return *(long*)a <= *(long*)b;
    }

    /// <summary>
    /// QueryPerformanceFrequency and QueryPerformanceCounter, from the high-resolution timer.
    /// </summary>
    internal static long GetPerformanceFrequency()
    {
        return Stopwatch.Frequency;
    }

    internal static long GetPerformanceCounter()
    {
        return Stopwatch.GetTimestamp();
    }

    /// <summary>
    /// The BugSlayer client holds its IBugSlayer at 0: IsBugSlayerClientConnected tells whether it is connected, DisconnectBugSlayerClient
    /// disconnects it (releases and empties the slot) before the process is ended.
    /// </summary>
    internal static unsafe bool IsBugSlayerClientConnected(long client)
    {
        return client != 0 && *(long*)client != 0;
    }

    internal static unsafe void DisconnectBugSlayerClient(long client)
    {
        ComSlotRelease((void*)client);
        *(long*)client = 0;
    }

    /// <summary>
    /// BugSlayerUtil::Builder, like Formatter, wraps the text it builds in a _bstr_t at 0.
    /// </summary>
    internal static unsafe BugSlayerUtil.Builder* InitBugSlayerBuilder(BugSlayerUtil.Builder* a)
    {
        InitNullBstr((_bstr_t*)a);
        return a;
    }

    internal static unsafe void DestroyBugSlayerBuilder(BugSlayerUtil.Builder* a)
    {
        DestroyBstr((_bstr_t*)a);
    }
}
