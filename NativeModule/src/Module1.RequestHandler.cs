/*
 * Treats a pointer-sized slot as a native smart pointer: the object or interface address sits in
 * its first 8 bytes and is tested with a raw long read. The Init, Assign, Attach, Copy and Destroy
 * helpers keep reference counts in step by pairing AddRef and Release calls around each store.
 * Checked getters raise through _com_issue_error when the slot is zero, while plain getters hand
 * back whatever is stored, null included. Thin reinterpreting wrappers chain down to one routine
 * that does the real work. The file also covers critical section locking, overflow-checked
 * arithmetic, CRT allocation, string resource lookup and the data-feed rule that decides server
 * loading.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Reinterprets a as a RequestHandlerSharedPtr at the same address and destroys it, so that
    /// shared pointer must sit at the start of the object for the cast to hold.
    /// </summary>
    internal static unsafe void hgl(boost._bi.rc* a)
    {
        DestroyRequestHandlerSharedPtr((boost.RequestHandlerSharedPtr*)a);
    }
    /// <summary>
    /// hgo, hgp and hgq only recast the same address to the next wrapper type, so destroying
    /// through any of them ends in hgk on the original pointer.
    /// </summary>
    internal static unsafe void hgo(boost._bi.re* a)
    {
        hgp((boost._bi.rf*)a);
    }
    internal static unsafe void hgp(boost._bi.rf* a)
    {
        hgq((boost._bi.rg*)a);
    }
    internal static unsafe void hgq(boost._bi.rg* a)
    {
        hgk((boost._bi.rb*)a);
    }
    /// <summary>
    /// The weak pointer is set up in place at address a, and the same address is returned, so the
    /// weak pointer shares this object's first bytes.
    /// </summary>
    internal static unsafe boost.RequestHandlerSharedFromThis* InitRequestHandlerSharedFromThis(boost.RequestHandlerSharedFromThis* a)
    {
        InitRequestHandlerWeakPtr((boost.RequestHandlerWeakPtr*)a);
        return a;
    }
    /// <summary>
    /// A zeroed slot is the state that HasManagePriceSeriesPtrInterface and
    /// GetManagePriceSeriesPtrChecked test for. A fresh wrapper should be set up here before any
    /// routine acts on its earlier contents.
    /// </summary>
    internal static unsafe ManagePriceSeriesPtr* InitEmptyManagePriceSeriesPtr(ManagePriceSeriesPtr* a)
    {
        *(long*)a = 0L;
        return a;
    }
    /// <summary>
    /// Starts the pointer empty, then creates the object. A negative result raises an error, except
    /// -2147467262, which is let through and leaves the pointer null; check it with HasManagePriceSeriesPtrInterface before use.
    /// </summary>
    internal static unsafe ManagePriceSeriesPtr* InitManagePriceSeriesPtrFromClsid(ManagePriceSeriesPtr* a, _GUID* clsid, IUnknown* pOuter, uint dwClsContext)
    {
        *(long*)a = 0L;
        int b = CreateManagePriceSeriesPtrInstance(a, clsid, pOuter, dwClsContext);
        // The one exempt code is also tolerated in InitUnknownPtrFromUserSinkHelperObject, so both creation paths treat it as "no
        // object" rather than as a failure.
        if (b < 0 && b != -2147467262)
        {
            _com_issue_error(b);
        }
        ManagePriceSeriesPtr* e = a;
        return e;
    }
    /// <summary>
    /// Passes cp's raw 64-bit value to AssignInterfaceToManagePriceSeriesPtr, so an empty cp leaves
    /// a empty as well.
    /// </summary>
    internal static unsafe ManagePriceSeriesPtr* AssignManagePriceSeriesPtr(ManagePriceSeriesPtr* a, ManagePriceSeriesPtr* cp)
    {
        ManagePriceSeriesPtr* b = AssignInterfaceToManagePriceSeriesPtr(a, *(long*)cp);
        return b;
    }
    /// <summary>
    /// Only 0 is accepted as a null literal. For example, (p, 0) clears p, while (p, 1) raises
    /// through _com_issue_error before any assignment happens.
    /// </summary>
    internal static unsafe ManagePriceSeriesPtr* AssignManagePriceSeriesPtr(ManagePriceSeriesPtr* a, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        ManagePriceSeriesPtr* b = AssignInterfaceToManagePriceSeriesPtr(a, 0L);
        return b;
    }
    /// <summary>
    /// No reference count is taken here. The caller borrows the interface for as long as the
    /// wrapper keeps holding it.
    /// </summary>
    internal static unsafe IManagePriceSeries* GetManagePriceSeriesPtrChecked(ManagePriceSeriesPtr* a)
    {
        if (*(long*)a == 0L)
        {
            _com_issue_error(-2147467261);
        }
        IManagePriceSeries* b = *(IManagePriceSeries**)a;
        return b;
    }
    /// <summary>
    /// True exactly when the 8-byte slot is nonzero. The U1 marshalling returns the result as a
    /// single byte to native callers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasManagePriceSeriesPtrInterface(ManagePriceSeriesPtr* a)
    {
        int e;
        if (*(long*)a != 0L)
        {
            e = 1;
        }
        else
        {
            e = 0;
        }
        bool b = e != 0;
        return b;
    }
    /// <summary>
    /// Same zero-slot convention as the ManagePriceSeries wrapper. HasSeriesManagePtrInterface and
    /// GetSeriesManagePtrChecked both read this slot.
    /// </summary>
    internal static unsafe SeriesManagePtr* InitEmptySeriesManagePtr(SeriesManagePtr* a)
    {
        *(long*)a = 0L;
        return a;
    }
    /// <summary>
    /// Copies cp's stored value through AssignInterfaceToSeriesManagePtr, so the two wrappers end
    /// up naming the same interface.
    /// </summary>
    internal static unsafe SeriesManagePtr* AssignSeriesManagePtr(SeriesManagePtr* a, SeriesManagePtr* cp)
    {
        SeriesManagePtr* b = AssignInterfaceToSeriesManagePtr(a, *(long*)cp);
        return b;
    }
    /// <summary>
    /// Any nonzero argument raises before assignment. Zero stores a null interface through
    /// AssignInterfaceToSeriesManagePtr.
    /// </summary>
    internal static unsafe SeriesManagePtr* AssignSeriesManagePtr(SeriesManagePtr* a, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        SeriesManagePtr* b = AssignInterfaceToSeriesManagePtr(a, 0L);
        return b;
    }
    /// <summary>
    /// Raises on an empty slot. Otherwise it returns the stored interface without changing its
    /// reference count.
    /// </summary>
    internal static unsafe ITS_mcdam.ImcSeriesManage* GetSeriesManagePtrChecked(SeriesManagePtr* a)
    {
        if (*(long*)a == 0L)
        {
            _com_issue_error(-2147467261);
        }
        ITS_mcdam.ImcSeriesManage* b = *(ITS_mcdam.ImcSeriesManage**)a;
        return b;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasSeriesManagePtrInterface(SeriesManagePtr* a)
    {
        int e;
        if (*(long*)a != 0L)
        {
            e = 1;
        }
        else
        {
            e = 0;
        }
        bool b = e != 0;
        return b;
    }
    /// <summary>
    /// Zeroing the slot makes HasUserSinkPtrInterface report false until a sink is assigned or
    /// attached.
    /// </summary>
    internal static unsafe UserSinkPtr* InitEmptyUserSinkPtr(UserSinkPtr* a)
    {
        *(long*)a = 0L;
        return a;
    }
    internal static unsafe UserSinkPtr* AssignUserSinkPtr(UserSinkPtr* a, UserSinkPtr* cp)
    {
        UserSinkPtr* b = AssignInterfaceToUserSinkPtr(a, *(long*)cp);
        return b;
    }
    /// <summary>
    /// Mirrors the other null-literal overloads: only 0 clears the sink, and any other value
    /// raises.
    /// </summary>
    internal static unsafe UserSinkPtr* AssignUserSinkPtr(UserSinkPtr* a, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        UserSinkPtr* b = AssignInterfaceToUserSinkPtr(a, 0L);
        return b;
    }
    /// <summary>
    /// Unlike GetManagePriceSeriesPtrChecked and GetSeriesManagePtrChecked, this accessor has no empty check, so a null IUserSink can come back and
    /// the caller must test HasUserSinkPtrInterface first.
    /// </summary>
    internal static unsafe IUserSink* GetUserSinkPtrValue(UserSinkPtr* a)
    {
        IUserSink* b = *(IUserSink**)a;
        return b;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasUserSinkPtrInterface(UserSinkPtr* a)
    {
        int e;
        if (*(long*)a != 0L)
        {
            e = 1;
        }
        else
        {
            e = 0;
        }
        bool b = e != 0;
        return b;
    }
    /// <summary>
    /// GCHandle.Alloc with the default Normal type keeps t from being collected until the handle is
    /// freed. That lets the delegate live while only native code holds the pointer stored in the
    /// slot.
    /// </summary>
    internal static unsafe SendDataDelegateHandle* AllocateSendDataDelegateHandle(SendDataDelegateHandle* a, PowerLanguage.PLDataLoader.SendDataDelegate t)
    {
        System.IntPtr b = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(void**)a = b.ToPointer();
        return a;
    }
    /// <summary>
    /// Precondition: a already holds a handle made by AllocateSendDataDelegateHandle. The handle is retargeted in place, so no
    /// second handle is allocated and the native side keeps the same pointer value.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe SendDataDelegateHandle* SetSendDataDelegateHandleTarget(SendDataDelegateHandle* a, PowerLanguage.PLDataLoader.SendDataDelegate t)
    {
        SendDataDelegateHandle* b;
        // The slot's 64-bit value is rebuilt into a GCHandle. If the slot is zero, the explicit
        // IntPtr-to-GCHandle conversion throws InvalidOperationException.
        IntPtr e = new IntPtr(*(long*)a);
        System.Runtime.InteropServices.GCHandle f = (System.Runtime.InteropServices.GCHandle)e;
        f.Target = t;
        b = a;
        return b;
    }
    /// <summary>
    /// Scoped lock. The critical section is entered here and left only by ReleaseCritSecHelperGuard, so every path out of
    /// the guarded block must reach ReleaseCritSecHelperGuard. The section is borrowed, not owned.
    /// </summary>
    internal static unsafe CritSecHelper.mr* AcquireCritSecHelperGuard(CritSecHelper.mr* a, ATL.CComAutoCriticalSection* _val)
    {
        *(ATL.CComAutoCriticalSection**)a = _val;
        // The section pointer is stored before locking because ReleaseCritSecHelperGuard reads the
        // same slot to find what to leave. The auto section is used through its
        // CComCriticalSection base.
        LockComCriticalSection(*(ATL.CComCriticalSection**)a);
        return a;
    }
    /// <summary>
    /// Must pair with one AcquireCritSecHelperGuard on the same thread, because a Win32 critical
    /// section is owned by the thread that entered it.
    /// </summary>
    internal static unsafe void ReleaseCritSecHelperGuard(CritSecHelper.mr* a)
    {
        UnlockComCriticalSection(*(ATL.CComCriticalSection**)a);
    }
    /// <summary>
    /// The slot is not zeroed after ReleaseSeriaPtr, so the wrapper must not be read again once
    /// destroyed.
    /// </summary>
    internal static unsafe void DestroySeriaPtr(SeriaPtr* a)
    {
        ReleaseSeriaPtr(a);
    }
    /// <summary>
    /// Unchecked read: an empty slot returns null rather than raising, unlike GetSeriaPtrChecked.
    /// </summary>
    internal static unsafe ITS_mcdam.ImcSeria* GetSeriaPtrValue(SeriaPtr* a)
    {
        ITS_mcdam.ImcSeria* b = *(ITS_mcdam.ImcSeria**)a;
        return b;
    }
    /// <summary>
    /// Same read as GetSeriaPtrValue, but an empty slot raises an error instead of yielding null.
    /// </summary>
    internal static unsafe ITS_mcdam.ImcSeria* GetSeriaPtrChecked(SeriaPtr* a)
    {
        if (*(long*)a == 0L)
        {
            _com_issue_error(-2147467261);
        }
        ITS_mcdam.ImcSeria* b = *(ITS_mcdam.ImcSeria**)a;
        return b;
    }
    /// <summary>
    /// Copies the raw pointer, then calls AddRefRequestInfoPtr on it, so both wrappers hold their own share of the
    /// same object.
    /// </summary>
    [SpecialName]
    internal static unsafe RequestInfoPtr* CopyRequestInfoPtr(RequestInfoPtr* a, RequestInfoPtr* cp)
    {
        *(long*)a = *(long*)cp;
        AddRefRequestInfoPtr(a);
        return a;
    }
    /// <summary>
    /// Balances the AddRefRequestInfoPtr done by CopyRequestInfoPtr, so each copy releases its own
    /// share.
    /// </summary>
    internal static unsafe void DestroyRequestInfoPtr(RequestInfoPtr* a)
    {
        ReleaseRequestInfoPtr(a);
    }
    /// <summary>
    /// Unchecked: returns null for an empty slot. GetRequestInfoPtrChecked is the raising variant.
    /// </summary>
    internal static unsafe ITS_mcdam.IRequestInfo* GetRequestInfoPtrValue(RequestInfoPtr* a)
    {
        ITS_mcdam.IRequestInfo* b = *(ITS_mcdam.IRequestInfo**)a;
        return b;
    }
    internal static unsafe UnknownPtr* InitEmptyUnknownPtr(UnknownPtr* a)
    {
        *(long*)a = 0L;
        return a;
    }
    /// <summary>
    /// Out-parameter access: ReleaseUnknownPtr runs on whatever was held and the slot is zeroed, so the callee
    /// writes into an empty slot and the old value is not overwritten unreleased.
    /// </summary>
    internal static unsafe IUnknown** ReleaseAndGetUnknownPtrAddress(UnknownPtr* a)
    {
        ReleaseUnknownPtr(a);
        *(long*)a = 0L;
        IUnknown** b = (IUnknown**)a;
        return b;
    }
    /// <summary>
    /// Plain read with no empty check and no reference change, so the result may be null.
    /// </summary>
    internal static unsafe ITS_mcdam.IBufferGetData* GetBufferGetDataPtrValue(BufferGetDataPtr* a)
    {
        ITS_mcdam.IBufferGetData* b = *(ITS_mcdam.IBufferGetData**)a;
        return b;
    }
    /// <summary>
    /// Forwards the GUID pointer from GetUuidOfManagePriceSeries as is. GetSeriaIid, GetUserSinkIid
    /// and GetUnknownIid follow the same pattern for their own types.
    /// </summary>
    internal static unsafe _GUID* GetManagePriceSeriesIid()
    {
        _GUID* a = GetUuidOfManagePriceSeries();
        return a;
    }
    /// <summary>
    /// Sets up the member-function holder from f through InitHandlerMemberFunctionPtr and returns
    /// the same address.
    /// </summary>
    internal static unsafe boost._mfi.qk* hiq(boost._mfi.qk* a, c.ql f)
    {
        InitHandlerMemberFunctionPtr(a, f);
        boost._mfi.qk* b = a;
        return b;
    }
    [SpecialName]
    internal static unsafe boost._bi.rc* hiv(boost._bi.rc* a, boost._bi.rc* b)
    {
        CopyRequestHandlerSharedPtr((boost.RequestHandlerSharedPtr*)a, (boost.RequestHandlerSharedPtr*)b);
        return a;
    }
    internal static unsafe boost._bi.rc* hiv(boost._bi.rc* a, boost.RequestHandlerSharedPtr* t)
    {
        CopyRequestHandlerSharedPtr((boost.RequestHandlerSharedPtr*)a, t);
        return a;
    }
    /// <summary>
    /// Copies the int at t into the first 4 bytes of a; the pointer t itself is not kept.
    /// </summary>
    internal static unsafe boost._bi.qp* hjc(boost._bi.qp* a, int* t)
    {
        *(int*)a = *t;
        return a;
    }
    /// <summary>
    /// ReleaseTaskCounter runs only for a non-null pointer, so destroying an empty holder is a no-op.
    /// </summary>
    internal static unsafe void DestroyTaskIntrusivePtr(boost.ns* a)
    {
        if (*(long*)a != 0L)
        {
            ReleaseTaskCounter(*(long*)a);
        }
    }
    /// <summary>
    /// Same null guard as DestroyTaskIntrusivePtr: an empty holder skips ReleaseTaskCounter.
    /// </summary>
    internal static unsafe void DestroyNrTaskIntrusivePtr(boost.nq* a)
    {
        if (*(long*)a != 0L)
        {
            ReleaseTaskCounter(*(long*)a);
        }
    }
    /// <summary>
    /// Returns the stored task pointer with no null check, so an empty holder yields null.
    /// </summary>
    internal static unsafe LocalRPC.nr* DereferenceNrTaskIntrusivePtr(boost.nq* a)
    {
        LocalRPC.nr* b = *(LocalRPC.nr**)a;
        return b;
    }
    /// <summary>
    /// Same null guard as DestroyTaskIntrusivePtr, applied to the rj-typed holder.
    /// </summary>
    internal static unsafe void DestroyRjTaskIntrusivePtr(boost.ri* a)
    {
        if (*(long*)a != 0L)
        {
            ReleaseTaskCounter(*(long*)a);
        }
    }
    /// <summary>
    /// Returns 0 whatever a, b and e hold.
    /// </summary>
    internal static unsafe uint hji(LocalRPC.rj* a, uint b, int e)
    {
        uint f = 0U;
        return f;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool hjj(LocalRPC.rj* a)
    {
        bool b = false;
        return b;
    }
    [SpecialName]
    internal static unsafe boost._bi.qy* hiy(boost._bi.qy* a, boost._bi.qy* b)
    {
        hjm((boost._bi.qz*)a, (boost._bi.qz*)b);
        return a;
    }
    [SpecialName]
    internal static unsafe boost._bi.re* hjb(boost._bi.re* a, boost._bi.re* b)
    {
        hjn((boost._bi.rf*)a, (boost._bi.rf*)b);
        return a;
    }
    [SpecialName]
    internal static unsafe boost._bi.qz* hjm(boost._bi.qz* a, boost._bi.qz* b)
    {
        hjo((boost._bi.ra*)a, (boost._bi.ra*)b);
        return a;
    }
    [SpecialName]
    internal static unsafe boost._bi.ra* hjo(boost._bi.ra* a, boost._bi.ra* b)
    {
        hjq((boost._bi.rb*)a, (boost._bi.rb*)b);
        return a;
    }
    [SpecialName]
    internal static unsafe boost._bi.rb* hjq(boost._bi.rb* a, boost._bi.rb* b)
    {
        hiv((boost._bi.rc*)a, (boost._bi.rc*)b);
        return a;
    }
    /// <summary>
    /// Copies the raw pointer out of rhs and, when it is non-null, calls AddRefTaskCounter, so source and copy
    /// each account for their own hold on the object.
    /// </summary>
    internal static unsafe boost.ns* InitTaskIntrusivePtrFromNrTask(boost.ns* a, boost.nq* rhs, boost.detail.sp_empty __unnamed001)
    {
        *(long*)a = (long)GetNrTaskIntrusivePtrValue(rhs);
        if (*(long*)a != 0L)
        {
            AddRefTaskCounter(*(long*)a);
        }
        return a;
    }
    /// <summary>
    /// Same as InitTaskIntrusivePtrFromNrTask: a non-null source gains one AddRefTaskCounter, and
    /// an empty one is copied as null.
    /// </summary>
    internal static unsafe boost.ns* InitTaskIntrusivePtrFromRjTask(boost.ns* a, boost.ri* rhs, boost.detail.sp_empty __unnamed001)
    {
        *(long*)a = (long)GetRjTaskIntrusivePtrValue(rhs);
        if (*(long*)a != 0L)
        {
            AddRefTaskCounter(*(long*)a);
        }
        return a;
    }
    internal static unsafe _GUID* GetSeriaIid()
    {
        _GUID* a = GetUuidOfSeria();
        return a;
    }
    /// <summary>
    /// ReleaseSeriaPtr runs on the old interface before the slot is overwritten. pInterface is stored as given,
    /// with no call made on it here.
    /// </summary>
    internal static unsafe void AttachSeriaPtr(SeriaPtr* a, ITS_mcdam.ImcSeria* pInterface)
    {
        ReleaseSeriaPtr(a);
        *(ITS_mcdam.ImcSeria**)a = pInterface;
    }
    /// <summary>
    /// AddRefTaskCounter runs only when p is non-null and add_ref is set. Passing false adopts p as is, so the
    /// caller's existing hold becomes this holder's.
    /// </summary>
    internal static unsafe boost.nq* InitNrTaskIntrusivePtr(boost.nq* a, LocalRPC.nr* p, [MarshalAs(UnmanagedType.U1)] bool add_ref)
    {
        *(LocalRPC.nr**)a = p;
        if (*(long*)a != 0L && add_ref)
        {
            AddRefTaskCounter(*(long*)a);
        }
        return a;
    }
    internal static unsafe LocalRPC.nr* GetNrTaskIntrusivePtrValue(boost.nq* a)
    {
        LocalRPC.nr* b = *(LocalRPC.nr**)a;
        return b;
    }
    /// <summary>
    /// For example, a non-null p with add_ref false leaves the count unchanged and adopts the
    /// caller's hold. With add_ref true the count rises by one, and a null p never touches the
    /// counter.
    /// </summary>
    internal static unsafe boost.ri* InitRjTaskIntrusivePtr(boost.ri* a, LocalRPC.rj* p, [MarshalAs(UnmanagedType.U1)] bool add_ref)
    {
        *(LocalRPC.rj**)a = p;
        if (*(long*)a != 0L && add_ref)
        {
            AddRefTaskCounter(*(long*)a);
        }
        return a;
    }
    /// <summary>
    /// Raw read of the stored task pointer; it is null when the holder is empty.
    /// </summary>
    internal static unsafe LocalRPC.rj* GetRjTaskIntrusivePtrValue(boost.ri* a)
    {
        LocalRPC.rj* b = *(LocalRPC.rj**)a;
        return b;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool hkn(LocalRPC.rm* a)
    {
        bool b = true;
        return b;
    }
    /// <summary>
    /// Reinterprets the ATL object as the sink helper, so the lookup runs against the table from
    /// GetUserSinkComMap.
    /// </summary>
    internal static unsafe int QueryUserSinkHelperObjectInterface(ATL.rp* a, _GUID* iid, void** ppvObject)
    {
        int b = QueryUserSinkHelperInterface((sink_helper.details.rr*)a, iid, ppvObject);
        return b;
    }
    /// <summary>
    /// Returns f unchanged; the int argument plays no part.
    /// </summary>
    internal static unsafe boost._mfi.qq* hkw(boost._mfi.qq* f, int __unnamed001)
    {
        boost._mfi.qq* a = f;
        return a;
    }
    /// <summary>
    /// Forwards to DestroyNonCopyable, whose body is empty, so no state changes here.
    /// </summary>
    internal static unsafe void DestroyFakeEvent(LocalRPC.k.CFakeEvent* a)
    {
        DestroyNonCopyable((boost.noncopyable_.noncopyable*)a);
    }
    /// <summary>
    /// Destruction runs DestroyRnTask, then DestroyNrTask, then DestroyTaskCounter on one address,
    /// so the task counter must sit at the object's start.
    /// </summary>
    internal static unsafe void DestroyRnTask(LocalRPC.rn* a)
    {
        DestroyNrTask((LocalRPC.nr*)a);
    }
    internal static unsafe void DestroyUserSinkHelperImpl(usersink_helper.details.rq* a)
    {
        DestroyUserSinkHelper((sink_helper.details.rr*)a);
    }
    internal static unsafe void DestroyNrTask(LocalRPC.nr* a)
    {
        DestroyTaskCounter((LocalRPC.CTaskCounter*)a);
    }
    /// <summary>
    /// Treats the object's first int as its reference count. InitComObjectRootBase zeroes that int,
    /// so the first AddRef starts from 0.
    /// </summary>
    internal static unsafe uint AddRefMultiThreadObjectRoot(ATL.mg* a)
    {
        uint b = IncrementComObjectRefCount((int*)a);
        return b;
    }
    /// <summary>
    /// Decrements the same leading int that AddRefMultiThreadObjectRoot increments, and returns the
    /// result from DecrementComObjectRefCount.
    /// </summary>
    internal static unsafe uint ReleaseMultiThreadObjectRoot(ATL.mg* a)
    {
        uint b = DecrementComObjectRefCount((int*)a);
        return b;
    }
    /// <summary>
    /// AtlInternalQueryInterface walks the entries from GetUserSinkComMap for iid and writes the
    /// match to ppvObject.
    /// </summary>
    internal static unsafe int QueryUserSinkHelperInterface(sink_helper.details.rr* a, _GUID* iid, void** ppvObject)
    {
        int b = QueryComObjectRootInterface((void*)a, GetUserSinkComMap(), iid, ppvObject);
        return b;
    }
    /// <summary>
    /// A null slot skips all work. Otherwise hly runs with flag 1, which makes it delete the object
    /// after hgf, and the slot keeps the old address.
    /// </summary>
    internal static unsafe void hlr(std.ru* a)
    {
        boost._bi.qx* b = *(boost._bi.qx**)a;
        void* e;
        if (b != null)
        {
            e = hly(b, 1U);
        }
        else
        {
            e = null;
        }
    }
    /// <summary>
    /// hgf always runs, and the object is deleted only when bit 0 of b is set. For example, b = 1
    /// runs hgf then deletes, while b = 0 only runs hgf. The address comes back either way.
    /// </summary>
    internal static unsafe void* hly(boost._bi.qx* a, uint b)
    {
        hgf(a);
        if ((b & 1U) != 0U)
        {
            delete(a);
        }
        void* e = a;
        return e;
    }
    /// <summary>
    /// hmb goes through hmc, which reads the stored pointer; ownership does not change.
    /// </summary>
    internal static unsafe boost._bi.qx* hmb(std.ru* a)
    {
        boost._bi.qx* b = hmc(a);
        return b;
    }
    internal static unsafe boost._bi.qx* hmc(std.ru* a)
    {
        boost._bi.qx* b = *(boost._bi.qx**)a;
        return b;
    }
    /// <summary>
    /// Same tolerance as InitManagePriceSeriesPtrFromClsid: -2147467262 leaves the pointer null without raising. Any other
    /// negative result raises.
    /// </summary>
    internal static unsafe UnknownPtr* InitUnknownPtrFromUserSinkHelperObject(UnknownPtr* a, ATL.rp* p)
    {
        *(long*)a = 0L;
        int b = QueryUnknownPtr(a, p);
        if (b < 0 && b != -2147467262)
        {
            _com_issue_error(b);
        }
        UnknownPtr* e = a;
        return e;
    }
    /// <summary>
    /// hmg, hmh and hmi ignore the list argument a and return v recast through hmo, hmp or hmq.
    /// </summary>
    internal static unsafe boost.RequestHandlerSharedPtr* hmg(boost._bi.list0* a, boost._bi.rc* v)
    {
        boost.RequestHandlerSharedPtr* b = hmo(v);
        return b;
    }
    internal static unsafe int* hmh(boost._bi.list0* a, boost._bi.qp* v)
    {
        int* b = hmp(v);
        return b;
    }
    internal static unsafe tagVARIANT* hmi(boost._bi.list0* a, boost._bi.qo* v)
    {
        tagVARIANT* b = hmq(v);
        return b;
    }
    internal static unsafe _GUID* GetUserSinkIid()
    {
        _GUID* a = GetUuidOfUserSink();
        return a;
    }
    /// <summary>
    /// ReleaseUserSinkPtr runs on the previously held sink before pInterface replaces it.
    /// </summary>
    internal static unsafe void AttachUserSinkPtr(UserSinkPtr* a, IUserSink* pInterface)
    {
        ReleaseUserSinkPtr(a);
        *(IUserSink**)a = pInterface;
    }
    /// <summary>
    /// hmo, hmp and hmq are pure recasts of the same address, with no copy and no reference change.
    /// </summary>
    internal static unsafe boost.RequestHandlerSharedPtr* hmo(boost._bi.rc* a)
    {
        boost.RequestHandlerSharedPtr* b = (boost.RequestHandlerSharedPtr*)a;
        return b;
    }
    internal static unsafe int* hmp(boost._bi.qp* a)
    {
        int* b = (int*)a;
        return b;
    }
    internal static unsafe tagVARIANT* hmq(boost._bi.qo* a)
    {
        tagVARIANT* b = (tagVARIANT*)a;
        return b;
    }
    /// <summary>
    /// Forwards a1 and a2 to hmz on the same address and returns a.
    /// </summary>
    internal static unsafe boost._bi.rv* hms(boost._bi.rv* a, int* a1, tagVARIANT* a2)
    {
        hmz((boost._bi.rx*)a, a1, a2);
        return a;
    }
    /// <summary>
    /// Stores _Ptr as is, with no action on any pointer the slot held before.
    /// </summary>
    internal static unsafe std.ru* hmy(std.ru* a, boost._bi.qx* _Ptr)
    {
        *(boost._bi.qx**)a = _Ptr;
        return a;
    }
    /// <summary>
    /// Keeps the address a1 rather than the int it points to, so later reads see changes to that
    /// int.
    /// </summary>
    internal static unsafe boost._bi.ry* hna(boost._bi.ry* a, int* a1)
    {
        *(int**)a = a1;
        return a;
    }
    internal static unsafe _GUID* GetUnknownIid()
    {
        _GUID* a = GetUuidOfUnknown();
        return a;
    }
    /// <summary>
    /// The old interface is released first. pInterface is stored without an AddRef, so the caller's
    /// reference passes to this wrapper.
    /// </summary>
    internal static unsafe void AttachUnknownPtr(UnknownPtr* a, IUnknown* pInterface)
    {
        ReleaseUnknownPtr(a);
        *(IUnknown**)a = pInterface;
    }
    /// <summary>
    /// hnh and hni call hqh and hqf, which both just return their argument, so each returns a
    /// unchanged.
    /// </summary>
    internal static unsafe boost.qi* hnh(boost.qi* a)
    {
        hqh(a);
        boost.qi* b = a;
        return b;
    }
    internal static unsafe boost.qj* hni(boost.qj* a)
    {
        hqf(a);
        boost.qj* b = a;
        return b;
    }
    /// <summary>
    /// Returns f unchanged, like hkw; the int argument is ignored.
    /// </summary>
    internal static unsafe boost._mfi.qk* hnk(boost._mfi.qk* f, int __unnamed001)
    {
        boost._mfi.qk* a = f;
        return a;
    }
    /// <summary>
    /// Reads the handler address from the first 8 bytes of the shared pointer, through
    /// GetRequestHandlerSharedPtrValue.
    /// </summary>
    internal static unsafe PowerLanguage.PLDataLoader.Native.CRequestHandlerImpl* GetPointerOfRequestHandlerSharedPtr(boost.RequestHandlerSharedPtr* p)
    {
        PowerLanguage.PLDataLoader.Native.CRequestHandlerImpl* a = GetRequestHandlerSharedPtrValue(p);
        return a;
    }
    /// <summary>
    /// Ignores a and returns v recast by hmo.
    /// </summary>
    internal static unsafe boost.RequestHandlerSharedPtr* hnn(boost._bi.rv* a, boost._bi.rc* v)
    {
        boost.RequestHandlerSharedPtr* b = hmo(v);
        return b;
    }
    internal static unsafe PowerLanguage.PLDataLoader.Native.CRequestHandlerImpl* GetRequestHandlerSharedPtrValue(boost.RequestHandlerSharedPtr* a)
    {
        PowerLanguage.PLDataLoader.Native.CRequestHandlerImpl* b = *(PowerLanguage.PLDataLoader.Native.CRequestHandlerImpl**)a;
        return b;
    }
    /// <summary>
    /// Setup and teardown both go through the safe-delete critical section base at the same
    /// address.
    /// </summary>
    internal static unsafe ATL.CComAutoDeleteCriticalSection* InitAutoDeleteCriticalSection(ATL.CComAutoDeleteCriticalSection* a)
    {
        InitSafeDeleteCriticalSection((ATL.CComSafeDeleteCriticalSection*)a);
        return a;
    }
    /// <summary>
    /// Zeroes the leading int that AddRefMultiThreadObjectRoot and ReleaseMultiThreadObjectRoot
    /// count on.
    /// </summary>
    internal static unsafe ATL.CComObjectRootBase* InitComObjectRootBase(ATL.CComObjectRootBase* a)
    {
        *(int*)a = 0;
        return a;
    }
    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe IUnknown* hnu(IUnknown* a)
    {
        return a;
    }
    internal static unsafe void DestroyComObjectRootBase(ATL.CComObjectRootBase* a)
    {
    }
    /// <summary>
    /// hnx and hny return 0 whatever a holds. DestroyComObjectRootBase, hnz, hoa, hob, hoe and hol
    /// have empty bodies.
    /// </summary>
    internal static unsafe int hnx(ATL.CComObjectRootBase* a)
    {
        int b = 0;
        return b;
    }
    internal static unsafe int hny(ATL.CComObjectRootBase* a)
    {
        int b = 0;
        return b;
    }
    internal static unsafe void hnz(ATL.CComObjectRootBase* a)
    {
    }
    internal static unsafe void hoa(ATL.CComObjectRootBase* a, void* b)
    {
    }
    internal static unsafe void hob(LocalRPC.empty_func* a)
    {
    }
    internal static unsafe void hoe(ATL.CComObjectRootBase* a)
    {
    }
    internal static unsafe void DestroyAutoDeleteCriticalSection(ATL.CComAutoDeleteCriticalSection* a)
    {
        DestroySafeDeleteCriticalSection((ATL.CComSafeDeleteCriticalSection*)a);
    }
    /// <summary>
    /// FreeCrtMemory and ReleaseCrtMemory both call free, matching the malloc in AllocateWithCrt.
    /// Under standard C, free on null does nothing.
    /// </summary>
    internal static unsafe void FreeCrtMemory(void* _Ptr)
    {
        free(_Ptr);
    }
    internal static unsafe void hol(ATL.CComObjectRootBase* a)
    {
    }
    internal static unsafe LocalRPC.k.CFakeEvent* InitFakeEvent(LocalRPC.k.CFakeEvent* a)
    {
        InitNonCopyable((boost.noncopyable_.noncopyable*)a);
        return a;
    }
    internal static unsafe void ReleaseCrtMemory(void* _Ptr)
    {
        free(_Ptr);
    }
    /// <summary>
    /// malloc can return null when allocation fails, and that null is passed straight back, so
    /// callers must check before writing.
    /// </summary>
    internal static unsafe void* AllocateWithCrt(ulong _N)
    {
        void* a = malloc(_N);
        return a;
    }
    /// <summary>
    /// hoq returns a, and hor returns true, whatever their inputs.
    /// </summary>
    internal static unsafe boost._bi.list0* hoq(boost._bi.list0* a)
    {
        return a;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool hor(LocalRPC.k.CFakeEvent* a)
    {
        bool b = true;
        return b;
    }
    internal static unsafe void DestroyNonCopyable(boost.noncopyable_.noncopyable* a)
    {
    }
    internal static unsafe boost.noncopyable_.noncopyable* InitNonCopyable(boost.noncopyable_.noncopyable* a)
    {
        return a;
    }
    internal static unsafe void how(std.exception* a)
    {
    }
    /// <summary>
    /// Releases the held container, stores px, then takes a new reference through the slot. Unlike
    /// AttachUnknownPtr, the caller keeps its own reference to px.
    /// </summary>
    internal static unsafe void AdoptErrorInfoContainerRefPtr(boost.exception_detail.sm* a, boost.exception_detail.error_info_container* px)
    {
        ReleaseErrorInfoContainerRefPtr(a);
        *(boost.exception_detail.error_info_container**)a = px;
        AddRefErrorInfoContainerRefPtr(a);
    }
    /// <summary>
    /// Takes x's raw container pointer and adopts it with an AddRef, so a and x each hold a
    /// reference.
    /// </summary>
    internal static unsafe boost.exception_detail.sm* AssignErrorInfoContainerRefPtr(boost.exception_detail.sm* a, boost.exception_detail.sm* x)
    {
        AdoptErrorInfoContainerRefPtr(a, *(boost.exception_detail.error_info_container**)x);
        boost.exception_detail.sm* b = a;
        return b;
    }
    internal static unsafe void CopyBoostException(boost.exception* a, boost.exception* b)
    {
        AssignBoostException(a, b);
    }
    internal static unsafe boost.exception_detail.sm* InitEmptyErrorInfoContainerRefPtr(boost.exception_detail.sm* a)
    {
        *(long*)a = 0L;
        return a;
    }
    [SpecialName]
    internal static unsafe boost.exception_detail.sm* CopyErrorInfoContainerRefPtr(boost.exception_detail.sm* a, boost.exception_detail.sm* x)
    {
        *(long*)a = *(long*)x;
        AddRefErrorInfoContainerRefPtr(a);
        return a;
    }
    internal static unsafe void DestroyErrorInfoContainerRefPtr(boost.exception_detail.sm* a)
    {
        ReleaseErrorInfoContainerRefPtr(a);
    }
    internal static unsafe void DestroyBadWeakPtr(boost.bad_weak_ptr* a)
    {
        DestroyStdException((std.exception*)a);
    }
    /// <summary>
    /// All three overloads set up the formatter's leading bstr: from an ANSI C string, from the
    /// chars of a std string via GetStdStringChars, or as a null bstr.
    /// </summary>
    internal static unsafe BugSlayerUtil.Formatter* InitBugSlayerFormatter(BugSlayerUtil.Formatter* a, sbyte* _msg)
    {
        InitBstrFromAnsi((_bstr_t*)a, _msg);
        return a;
    }
    internal static unsafe BugSlayerUtil.Formatter* InitBugSlayerFormatter(BugSlayerUtil.Formatter* a, std.pc* _msg)
    {
        InitBstrFromAnsi((_bstr_t*)a, GetStdStringChars(_msg));
        return a;
    }
    internal static unsafe BugSlayerUtil.Formatter* InitBugSlayerFormatter(BugSlayerUtil.Formatter* a)
    {
        InitNullBstr((_bstr_t*)a);
        return a;
    }
    internal static unsafe void hqd(LocalRPC.nr* a)
    {
    }
    internal static unsafe boost.detail.weak_count* InitEmptyWeakCount(boost.detail.weak_count* a)
    {
        *(long*)a = 0L;
        return a;
    }
    internal static unsafe boost.qj* hqf(boost.qj* a)
    {
        return a;
    }
    internal static unsafe boost.qi* hqh(boost.qi* a)
    {
        return a;
    }
    /// <summary>
    /// Destroys the embedded bstr set up by InitBugSlayerFormatter.
    /// </summary>
    internal static unsafe void DestroyBugSlayerFormatter(BugSlayerUtil.Formatter* a)
    {
        DestroyBstr((_bstr_t*)a);
    }
    /// <summary>
    /// Returns the bstr's character buffer without copying it, so it is valid only while the
    /// formatter lives.
    /// </summary>
    internal static unsafe char* GetBugSlayerFormatterText(BugSlayerUtil.Formatter* a)
    {
        char* b = GetBstrConstChars((_bstr_t*)a);
        return b;
    }
    /// <summary>
    /// Clears the first 40 bytes of the section with memset before any other setup.
    /// </summary>
    internal static unsafe ATL.CComCriticalSection* ZeroComCriticalSection(ATL.CComCriticalSection* a)
    {
        memset(a, 0, 40uL);
        return a;
    }
    /// <summary>
    /// The result of AtlInternalQueryInterface is passed back unchanged, so success and failure
    /// codes reach the caller as is.
    /// </summary>
    internal static unsafe int QueryComObjectRootInterface(void* pThis, ATL._ATL_INTMAP_ENTRY* pEntries, _GUID* iid, void** ppvObject)
    {
        int a;
        int b = AtlInternalQueryInterface(pThis, pEntries, iid, ppvObject);
        a = b;
        return a;
    }
    /// <summary>
    /// Unsigned addition wraps exactly when the sum falls below an operand. For example, 0xFFFFFFFF
    /// + 2 gives 1, which is less than 2, so the method returns -1 and leaves puResult untouched.
    /// For 3 + 4 it writes 7 and returns 0.
    /// </summary>
    internal static unsafe int AddUintWithOverflowCheck(uint uAugend, uint uAddend, uint* puResult)
    {
        int a;
        if (uAugend + uAddend < uAddend)
        {
            a = -1;
        }
        else
        {
            *(int*)puResult = (int)(uAugend + uAddend);
            a = 0;
        }
        return a;
    }
    /// <summary>
    /// Widening to 64 bits makes the product exact before the range test. For example, 65536 ×
    /// 65536 = 4294967296 exceeds the uint range and returns -1 without writing. For 100 × 7 it
    /// writes 700 and returns 0.
    /// </summary>
    internal static unsafe int MultiplyUintWithOverflowCheck(uint uMultiplicand, uint uMultiplier, uint* puResult)
    {
        int a;
        ulong b = (ulong)uMultiplicand * (ulong)uMultiplier;
        if (b <= 4294967295uL)
        {
            *puResult = (uint)b;
            a = 0;
        }
        else
        {
            a = -1;
        }
        return a;
    }
    /// <summary>
    /// Returns 0 in every case; the Win32 leave call reports no status.
    /// </summary>
    internal static unsafe int UnlockComCriticalSection(ATL.CComCriticalSection* a)
    {
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)a);
        int b = 0;
        return b;
    }
    internal static unsafe int LockComCriticalSection(ATL.CComCriticalSection* a)
    {
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)a);
        int b = 0;
        return b;
    }
    /// <summary>
    /// Looks up iid in the table from GetRequestInfoComMap.
    /// </summary>
    internal static unsafe int QueryRequestInfoWrapperInterface(PowerLanguage.PLDataLoader.Native.CRequestInfoWrapper* a, _GUID* iid, void** ppvObject)
    {
        int b = QueryComObjectRootInterface((void*)a, GetRequestInfoComMap(), iid, ppvObject);
        return b;
    }
    /// <summary>
    /// A plain numeric cast, so both enums must share their numeric values. An out-of-range Source
    /// passes through unchecked.
    /// </summary>
    internal static tagTSRESOLUTIONS ConvertToTsResolution(PowerLanguage.EResolution Source)
    {
        tagTSRESOLUTIONS a = (tagTSRESOLUTIONS)Source;
        return a;
    }
    /// <summary>
    /// Recasts a to sw and calls htn on it.
    /// </summary>
    internal static unsafe void hrh(std.sy* a)
    {
        htn((std.sw*)a);
    }
    /// <summary>
    /// Returns the fixed code -2147467263 without writing Description;
    /// PutRequestInfoWrapperDescription likewise leaves Description unused.
    /// </summary>
    internal static unsafe int GetRequestInfoWrapperDescription(PowerLanguage.PLDataLoader.Native.CRequestInfoWrapper* a, char** Description)
    {
        int b = -2147467263;
        return b;
    }
    internal static unsafe int PutRequestInfoWrapperDescription(PowerLanguage.PLDataLoader.Native.CRequestInfoWrapper* a, char* Description)
    {
        int b = -2147467263;
        return b;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool MustLoadFromServer(PowerLanguage.InstrumentDataRequest Request)
    {
        byte a;
        if (!(Request.DataFeed == "Free Quotes") && !(Request.DataFeed == "ASCII Mapping") && !(Request.DataFeed == "Quik"))
        {
            a = 1;
        }
        else
        {
            a = 0;
        }
        bool b = a != 0;
        return b;
    }
    /// <summary>
    /// Builds iterator b from the node pointer read at the address huo returns for list a.
    /// </summary>
    internal static unsafe std.sw.iterator* hto(std.sw* a, std.sw.iterator* b)
    {
        hua(b, *(std.te._Node**)huo(a), a);
        std.sw.iterator* e = b;
        return e;
    }
    internal static unsafe RequestInfoPtr* InitEmptyRequestInfoPtr(RequestInfoPtr* a)
    {
        *(long*)a = 0L;
        return a;
    }
    /// <summary>
    /// Out-parameter access: releases any held request info via ReleaseRequestInfoPtr and zeroes the slot, so the
    /// callee's write cannot overwrite a live pointer.
    /// </summary>
    internal static unsafe ITS_mcdam.IRequestInfo** ReleaseAndGetRequestInfoPtrAddress(RequestInfoPtr* a)
    {
        ReleaseRequestInfoPtr(a);
        *(long*)a = 0L;
        ITS_mcdam.IRequestInfo** b = (ITS_mcdam.IRequestInfo**)a;
        return b;
    }
    /// <summary>
    /// Raises an error on an empty slot, where GetRequestInfoPtrValue would return null.
    /// </summary>
    internal static unsafe ITS_mcdam.IRequestInfo* GetRequestInfoPtrChecked(RequestInfoPtr* a)
    {
        if (*(long*)a == 0L)
        {
            _com_issue_error(-2147467261);
        }
        ITS_mcdam.IRequestInfo* b = *(ITS_mcdam.IRequestInfo**)a;
        return b;
    }
    /// <summary>
    /// Reinterprets the ATL object as CRequestInfoWrapper, so the query uses the request-info
    /// table.
    /// </summary>
    internal static unsafe int QueryRequestInfoWrapperObjectInterface(ATL.ta* a, _GUID* iid, void** ppvObject)
    {
        int b = QueryRequestInfoWrapperInterface((PowerLanguage.PLDataLoader.Native.CRequestInfoWrapper*)a, iid, ppvObject);
        return b;
    }
    /// <summary>
    /// hty returns the value from huw for the iterator; hub does the same after recasting to
    /// const_iterator.
    /// </summary>
    internal static unsafe std.tb* hty(std.sw.const_iterator* a)
    {
        std.tb* b = huw(a);
        return b;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool htz(std.sw.const_iterator* a, std.sw.const_iterator* _Right)
    {
        int e;
        if (!huy(a, _Right))
        {
            e = 1;
        }
        else
        {
            e = 0;
        }
        bool b = e != 0;
        return b;
    }
    /// <summary>
    /// hua and huc recast the iterator to const_iterator and run huv or hux on the same address,
    /// returning it.
    /// </summary>
    internal static unsafe std.sw.iterator* hua(std.sw.iterator* a)
    {
        huv((std.sw.const_iterator*)a);
        return a;
    }
    internal static unsafe std.tb* hub(std.sw.iterator* a)
    {
        std.tb* b = huw((std.sw.const_iterator*)a);
        return b;
    }
    internal static unsafe std.sw.iterator* huc(std.sw.iterator* a)
    {
        hux((std.sw.const_iterator*)a);
        std.sw.iterator* b = a;
        return b;
    }
    /// <summary>
    /// hue, hug, huh and hui only recast a in turn, ending in hus on the same address.
    /// </summary>
    internal static unsafe void hue(std.tc* a)
    {
        hug((std.td*)a);
    }
    internal static unsafe void hug(std.td* a)
    {
        huh((std.te*)a);
    }
    internal static unsafe void huh(std.te* a)
    {
        hui((std.tf*)a);
    }
    internal static unsafe void hui(std.tf* a)
    {
        hus((std.to*)a);
    }
    /// <summary>
    /// Gets the node's value through hvh, then reads it as an int through hvo, giving the key
    /// stored in the node.
    /// </summary>
    internal static unsafe int* huj(std.te._Node* _Pnode)
    {
        int* a = hvo(hvh(_Pnode));
        return a;
    }
    /// <summary>
    /// Builds iterator b from the node hvm finds for _Keyval in list a.
    /// </summary>
    internal static unsafe std.sw.iterator* hum(std.sw* a, std.sw.iterator* b, int* _Keyval)
    {
        hua(b, hvm(a, _Keyval), a);
        std.sw.iterator* e = b;
        return e;
    }
    internal static unsafe std.tg* hut(std.tg* a)
    {
        return a;
    }
    /// <summary>
    /// Strict less-than on the two ints, with the comparer a ignored. For example, 3 &lt; 5 gives
    /// true, while 5 &lt; 5 gives false both ways, so equal keys count as equivalent.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsIntKeyLess(std.sx* a, int* _Left, int* _Right)
    {
        int e;
        if (*_Left < *_Right)
        {
            e = 1;
        }
        else
        {
            e = 0;
        }
        bool b = e != 0;
        return b;
    }
    internal static unsafe std.sw.const_iterator* hux(std.sw.const_iterator* a)
    {
        hvt(a);
        std.sw.const_iterator* b = a;
        return b;
    }
    internal static unsafe std.sw.iterator* hua(std.sw.iterator* a, std.te._Node* _Pnode, std.sw* _Plist)
    {
        huv((std.sw.const_iterator*)a, _Pnode, _Plist);
        return a;
    }
    /// <summary>
    /// hvb calls hvc, which sets up the iterator base through ConstructIteratorBaseAux at the same
    /// address.
    /// </summary>
    internal static unsafe std.tp* hvb(std.tp* a)
    {
        hvc((std.tq*)a);
        return a;
    }
    internal static unsafe std.tq* hvc(std.tq* a)
    {
        ConstructIteratorBaseAux((std._Iterator_base_aux*)a);
        return a;
    }
    /// <summary>
    /// Reads the node's first field as a pointer to the next node.
    /// </summary>
    internal static unsafe std.te._Node** hve(std.te._Node* _Pnode)
    {
        std.te._Node** a = (std.te._Node**)_Pnode;
        return a;
    }
    internal static unsafe int* hvo(std.tb* _Val)
    {
        int* a = (int*)_Val;
        return a;
    }
    [SpecialName]
    internal static unsafe std.tg* hut(std.tg* a, std.tg* b)
    {
        return a;
    }
    /// <summary>
    /// Deletes the node; the count argument is not used.
    /// </summary>
    internal static unsafe void hvp(std.tt* a, std.te._Node* _Ptr, ulong __unnamed001)
    {
        delete(_Ptr);
    }
    /// <summary>
    /// Goes through hwr, which calls hxa with flag 0, so hxb runs but the node is not deleted.
    /// </summary>
    internal static unsafe void hvq(std.tt* a, std.te._Node* _Ptr)
    {
        hwr(_Ptr);
    }
    /// <summary>
    /// Forwards to hws, whose body is empty.
    /// </summary>
    internal static unsafe void hvr(std.tu* a, std.te._Node** _Ptr)
    {
        hws(_Ptr);
    }
    internal static unsafe std.sw.const_iterator* hvs(std.sw.const_iterator* a)
    {
        hwc(a);
        std.sw.const_iterator* b = a;
        return b;
    }
    /// <summary>
    /// Follows the link in each node's first field while hvd reports 0 for the linked node. It
    /// stops at the node whose successor reads nonzero and returns that node.
    /// </summary>
    internal static unsafe std.te._Node* hvy(std.te._Node* _Pnode)
    {
        while (*hvd(*hve(_Pnode)) == 0)
        {
            _Pnode = *hve(_Pnode);
        }
        std.te._Node* a = _Pnode;
        return a;
    }
    internal static unsafe std.sw.iterator* hwd(std.sw.iterator* a)
    {
        hvs((std.sw.const_iterator*)a);
        std.sw.iterator* b = a;
        return b;
    }
    /// <summary>
    /// Same walk as hvy but follows the link hvg returns, stopping when hvd reads nonzero.
    /// </summary>
    internal static unsafe std.te._Node* hwf(std.te._Node* _Pnode)
    {
        while (*hvd(*(std.te._Node**)hvg(_Pnode)) == 0)
        {
            _Pnode = *(std.te._Node**)hvg(_Pnode);
        }
        std.te._Node* a = _Pnode;
        return a;
    }
    /// <summary>
    /// The constant is positive, so the comparison always picks it and the fallback of 1 is never
    /// returned.
    /// </summary>
    internal static unsafe ulong hwh(std.tg* a)
    {
        ulong b = 576460752303423487uL;
        ulong f;
        if (0uL < b)
        {
            f = b;
        }
        else
        {
            f = 1uL;
        }
        ulong e = f;
        return e;
    }
    /// <summary>
    /// Forwards the count to hwv with a null hint; the allocator a itself is not used.
    /// </summary>
    internal static unsafe std.te._Node* hwi(std.tt* a, ulong _Count)
    {
        std.te._Node* b = hwv(_Count, null);
        return b;
    }
    internal static unsafe void hwj(std.tu* a, std.te._Node** _Ptr, std.te._Node** _Val)
    {
        hww(_Ptr, _Val);
    }
    internal static unsafe void hwr(std.te._Node* _Ptr)
    {
        hxa(_Ptr, 0U);
    }
    internal static unsafe void hws(std.te._Node** _Ptr)
    {
    }
    internal static unsafe std.tu* hwt(std.tu* a, std.tg* b)
    {
        return a;
    }
    internal static unsafe std.tt* hwu(std.tt* a, std.tg* b)
    {
        return a;
    }
    /// <summary>
    /// Placement-new at _Ptr gives back the same 8-byte slot. When it is non-null, _Val's pointer
    /// is copied into it.
    /// </summary>
    internal static unsafe void hww(std.te._Node** _Ptr, std.te._Node** _Val)
    {
        std.te._Node** a, b;
        void* c = _Ptr;
        a = (std.te._Node**)PlacementNew(8uL, c);
        if (a != null)
        {
            *(long*)a = *(long*)_Val;
            b = a;
        }
        else
        {
            b = null;
        }
    }
    internal static unsafe std.gz* hwx(std.gz* a, std.tg* b)
    {
        return a;
    }
    /// <summary>
    /// Runs hxb, then deletes a only when bit 0 of b is set. For example, hwr passes 0, so nothing
    /// is freed.
    /// </summary>
    internal static unsafe void* hxa(std.te._Node* a, uint b)
    {
        hxb(a);
        if ((b & 1U) != 0U)
        {
            delete(a);
        }
        void* e = a;
        return e;
    }
    /// <summary>
    /// Starts the string empty, bound to the manager from GetDefaultStringManager.
    /// </summary>
    internal static unsafe ATL.CStringT* InitEmptyCString(ATL.CStringT* a)
    {
        ConstructSimpleStringWithManager((ATL.CSimpleStringT*)a, GetDefaultStringManager());
        return a;
    }
    /// <summary>
    /// String resources are grouped sixteen to a block, so the block name is (id &gt;&gt; 4) + 1.
    /// For example, id 35 shifts to 2 and looks up block 3. A null from FindResourceW returns null
    /// without reading the image.
    /// </summary>
    internal static unsafe ATL.ATLSTRINGRESOURCEIMAGE* FindStringResourceImage(HINSTANCE__* hInstance, uint id)
    {
        ATL.ATLSTRINGRESOURCEIMAGE* a;
        HRSRC__* b = FindResourceW(hInstance, (ulong)(ushort)((id >> 4) + 1U), 6L);
        if (b == null)
        {
            a = null;
        }
        else
        {
            a = GetStringResourceImage(hInstance, b, id);
        }
        return a;
    }
    /// <summary>
    /// Returns nLength as given. The overload without a length counts with wcslen up to the
    /// terminator and narrows the result to int.
    /// </summary>
    internal static unsafe int GetWideCharLength(char* pszSrc, int nLength)
    {
        int a = nLength;
        return a;
    }
    /// <summary>
    /// Returns a writable buffer from GetSimpleStringBuffer that holds at least nMinBufferLength
    /// characters.
    /// </summary>
    internal static unsafe char* GetSimpleStringBufferForWrite(ATL.CSimpleStringT* a, int nMinBufferLength)
    {
        char* b = GetSimpleStringBuffer(a, nMinBufferLength);
        return b;
    }
    internal static unsafe int GetWideCharLength(char* pszSrc)
    {
        int a = (int)wcslen(pszSrc);
        return a;
    }
}
