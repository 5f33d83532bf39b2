/*
 * Thin unsafe helpers that treat native C++ and COM objects as raw memory. Nearly every struct is
 * read or written through its first pointer-sized slot, holding a node link, container pointer,
 * interface pointer, BSTR data pointer or lock pointer. The helpers cover list and tree containers
 * (nodes, iterators, allocators and chained base destructors), vectors and maps of symbol info
 * keyed by name, COM smart pointers for the symbol interfaces, _bstr_t and VARIANT wrappers,
 * critical sections, plain reference counts, and saving and restoring the thread's last error.
 * Shared state is the static CurrentBugSlayerClient and the static flags bgm, bgn and bgo. Several
 * helpers need a set call order: zero a critical section before initializing it, acquire a guard
 * before releasing it, and capture the last error before the calls that may overwrite it.
 */
using System.Runtime.InteropServices;
using System.Security;
using BugSlayerUtil;

internal partial class Module1
{
    /// <summary>
    /// Reinterprets the node as a pointer to its first field, so the returned slot is the node's
    /// leading link. No memory is read or written here.
    /// </summary>
    internal static unsafe std.kt._Node** NodeAsPointerSlot(std.kt._Node* _Pnode)
    {
        std.kt._Node** result = (std.kt._Node**)_Pnode;
        return result;
    }

    /// <summary>
    /// Has no body: the slot holds a raw node pointer, so destroying the slot leaves the node it
    /// points to untouched.
    /// </summary>
    internal static unsafe void ReleaseNodeSlot(std.kt._Node** _Ptr)
    {
    }

    /// <summary>
    /// Forwards to ReleaseNodeSlot without consulting the allocator, so this also has no effect on
    /// memory.
    /// </summary>
    internal static unsafe void ReleaseNodeSlotWithAllocator(std.ListAllocator* a, std.kt._Node** _Ptr)
    {
        ReleaseNodeSlot(_Ptr);
    }

    /// <summary>
    /// Frees the node through delete whatever count is passed. The node must come from the matching
    /// allocation path.
    /// </summary>
    internal static unsafe void DeallocateNode(std.NodeAllocator* a, std.kt._Node* _Ptr, ulong __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Treats the allocator base as a list base and hands it to ReleaseListBaseAux, which is where
    /// any cleanup happens.
    /// </summary>
    internal static unsafe void DestroyAllocatorBase(std.ListAllocatorBase* a)
    {
        ReleaseListBaseAux((std.ListBase*)a);
    }

    /// <summary>
    /// Writes the client into the static CurrentBugSlayerClient and returns the holder unchanged. A
    /// later call overwrites the previous client, and the holder memory itself is never touched.
    /// </summary>
    internal static unsafe ClientHolder* SetBugSlayerClient(ClientHolder* a, BugSlayerClient* object_)
    {
        CurrentBugSlayerClient = object_;
        return a;
    }

    /// <summary>
    /// Clears the first 40 bytes of the section before initialization, so the structure starts from
    /// all zeros.
    /// </summary>
    internal static unsafe CComCriticalSection* ZeroCriticalSection(CComCriticalSection* a)
    {
        memset(a, 0, unchecked((ulong)40));
        return a;
    }

    /// <summary>
    /// Returns 0 when InitializeCriticalSection completes. Any structured exception it raises is
    /// caught here and turned into an HRESULT instead of propagating.
    /// </summary>
    internal static unsafe int InitCriticalSectionSafe(CComCriticalSection* a)
    {
        var result = 0;
        try
        {
            InitializeCriticalSection((_RTL_CRITICAL_SECTION*)a);
        }
        catch when (true)
        {
            // The exception code is compared against STATUS_NO_MEMORY so that an out-of-memory
            // failure can be told apart from every other failure.
            if (-1073741801 == Marshal.GetExceptionCode())
            {
                // STATUS_NO_MEMORY maps to E_OUTOFMEMORY.
                result = -2147024882;
            }
            else
            {
                // Any other exception code maps to E_FAIL.
                result = -2147467259;
            }
        }

        return result;
    }

    internal static unsafe std.ListContainer.iterator* FindListIterator(std.ListContainer* a, std.ListContainer.iterator* __result, uint* _Keyval)
    {
        // FindListLowerBound looks up the key and the result is wrapped as an iterator bound to this list.
        SetIteratorNode(__result, FindListLowerBound(a, _Keyval), a);
        return __result;
    }

    /// <summary>
    /// Steps the iterator in place through IncrementListIterator and returns the same pointer, so
    /// calls can be chained.
    /// </summary>
    internal static unsafe std.ListContainer.const_iterator* NormalizeConstIterator(std.ListContainer.const_iterator* a)
    {
        IncrementListIterator(a);
        return a;
    }

    /// <summary>
    /// The mutable iterator shares its layout with the const iterator, so the same in-place step is
    /// applied through a cast.
    /// </summary>
    internal static unsafe std.ListContainer.iterator* NormalizeIterator(std.ListContainer.iterator* a)
    {
        NormalizeConstIterator((std.ListContainer.const_iterator*)a);
        return a;
    }

    /// <summary>
    /// Each key is read as a signed int and then reinterpreted as unsigned, so the order is
    /// unsigned. For example, a stored -1 becomes 4294967295 and sorts after 1.
    /// </summary>
    internal static unsafe bool IsLessUInt(std.LessUIntComparer* a, uint* _Left, uint* _Right)
    {
        return (uint)*(int*)_Left < (uint)*(int*)_Right;
    }

    internal static unsafe uint* ToUIntPointer(std.UIntHolder* _Val)
    {
        var result = (uint*)_Val;
        return result;
    }

    /// <summary>
    /// GetListNodeValue finds the node's stored value, and ToUIntPointer reinterprets that value as
    /// a uint pointer for key comparison.
    /// </summary>
    internal static unsafe uint* NodeValuePointer(std.ListLink._Node* _Pnode)
    {
        var result = ToUIntPointer(GetListNodeValue(_Pnode));
        return result;
    }

    /// <summary>
    /// The constant is positive, so the ternary always returns it. The fallback of 1 is only
    /// reached if x were zero.
    /// </summary>
    internal static unsafe ulong MaxSizeValue(std.SizeTraits* a)
    {
        var x = unchecked((ulong)0xFFFFFFFFFFFFFFF);
        return 0 < x ? x : 1;
    }

    /// <summary>
    /// Reads the container pointer held in the first slot of the auxiliary container.
    /// StoreContainerBase writes that same slot.
    /// </summary>
    internal static unsafe std._Container_base_aux* ReadContainerBase(std._Aux_cont* a)
    {
        var result = *(std._Container_base_aux**)a;
        return result;
    }

    internal static unsafe std.UIntHolder* IteratorToNodeValue(std.ListContainer.iterator* a)
    {
        var result = GetListIteratorValue((std.ListContainer.const_iterator*)a);
        return result;
    }

    internal static unsafe std._Container_base_aux* IdentityContainerBase(std._Container_base_aux* a)
    {
        return a;
    }

    internal static unsafe std.AuxAllocator* IdentityAllocatorRef(std.AuxAllocator* a, std.SizeTraits* b)
    {
        return a;
    }

    /// <summary>
    /// Gets raw storage for _Count auxiliary containers from AllocateAuxContainerStorage. The
    /// allocator pointer is passed through without being read.
    /// </summary>
    internal static unsafe std._Aux_cont* AllocateAuxContainer(std.AuxAllocator* a, ulong _Count)
    {
        var result = AllocateAuxContainerStorage(_Count, 0L);
        return result;
    }

    internal static unsafe void delete(void* a, void* b)
    {
    }

    /// <summary>
    /// Stores the container pointer into the first slot and returns the same object, which is the
    /// counterpart of ReadContainerBase.
    /// </summary>
    internal static unsafe std._Aux_cont* StoreContainerBase(std._Aux_cont* a, std._Container_base_aux* _Pcont)
    {
        *(std._Container_base_aux**)a = _Pcont;
        return a;
    }

    internal static unsafe std.NodeAllocatorRef* AllocatorIdentity(std.NodeAllocatorRef* a, std.SizeTraits* moduleLocalParameter_002)
    {
        return a;
    }

    internal static unsafe std.NodeAllocatorBinding* IdentityRebindRef(std.NodeAllocatorBinding* a, std.SizeTraits* moduleLocalParameter_003)
    {
        return a;
    }

    internal static unsafe std.SizeTraits* ReturnFirstSize(std.SizeTraits* a, std.SizeTraits* b)
    {
        return a;
    }

    /// <summary>
    /// Gets raw memory for _Count list nodes from AllocateListNodes. No constructors run, so the
    /// callers must fill in links and values.
    /// </summary>
    internal static unsafe std.ListLink._Node* AllocateNodes(std.NodeAllocatorRef* a, ulong _Count)
    {
        var result = AllocateListNodes(_Count, 0L);
        return result;
    }

    /// <summary>
    /// Returns the target address unchanged, the same as C++ placement new: memory at _Where is
    /// used as it is and nothing is allocated.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// Copies the pointer value *_Val into the slot _Ptr. A size of 8 matches one pointer.
    /// </summary>
    internal static unsafe void ConstructNodeSlot(std.ListLink._Node** _Ptr, std.ListLink._Node** _Val)
    {
        void* _Where = _Ptr;
        var result = (std.ListLink._Node**)PlacementNew(8UL, _Where);
        // A null slot address comes back as null from PlacementNew, and in that case nothing is
        // written.
        if (result != null)
        {
            *result = *_Val;
        }
    }

    internal static unsafe void ConstructNodeSlotWithAllocator(std.NodeAllocatorBinding* a, std.ListLink._Node** _Ptr, std.ListLink._Node** _Val)
    {
        ConstructNodeSlot(_Ptr, _Val);
    }

    internal static unsafe std.SizeTraits* SizeIdentity(std.SizeTraits* a)
    {
        return a;
    }

    internal static unsafe void ReleaseContainerBase(std._Container_base_aux* a)
    {
    }

    internal static unsafe void DeallocateAuxContainer(std.AuxAllocator* a, std._Aux_cont* _Ptr, ulong __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Start of a chain of base-class teardown. Each step reinterprets the object as its next base,
    /// and the chain ends in ReleaseListAux, which does the real release.
    /// </summary>
    internal static unsafe void DestroyListNodeBase(std.ListNodeBase* a)
    {
        ReleaseListAux((std.ListNodeTail*)a);
    }

    internal static unsafe void DestroyListNodeBaseRef(std.ListLink* a)
    {
        DestroyListNodeBase((std.ListNodeBase*)a);
    }

    /// <summary>
    /// DestroyListHead and DestroyListRoot both forward down the same chain to ReleaseListAux.
    /// </summary>
    internal static unsafe void DestroyListHead(std.ListHead* a)
    {
        DestroyListNodeBaseRef((std.ListLink*)a);
    }

    internal static unsafe void DestroyListRoot(std.ListRoot* a)
    {
        DestroyListHead((std.ListHead*)a);
    }

    /// <summary>
    /// Compares only the first pointer-sized slot of each iterator base. Two iterators holding the
    /// same value there compare equal, whatever else they contain.
    /// </summary>
    internal static unsafe bool IteratorsEqual(std._Iterator_base_aux* a, std._Iterator_base_aux* _Other)
    {
        return *(std._Container_base_aux**)a == *(std._Container_base_aux**)_Other;
    }

    /// <summary>
    /// Returns the negation of AreListIteratorsEqual, which loops use as a "not at end" test.
    /// </summary>
    internal static unsafe bool ConstIteratorsNotEqual(std.ListContainer.const_iterator* a, std.ListContainer.const_iterator* _Right)
    {
        return !AreListIteratorsEqual(a, _Right);
    }

    /// <summary>
    /// Follows the link returned by GetListRightLink for as long as the next node's flag byte reads zero, and
    /// stops at the last node whose successor is flagged. The starting node must not itself be a
    /// flagged sentinel.
    /// </summary>
    internal static unsafe std.ListLink._Node* FindRightmostNode(std.ListLink._Node* _Pnode)
    {
        while (*GetListNilFlag(*GetListRightLink(_Pnode)) == 0)
        {
            _Pnode = *GetListRightLink(_Pnode);
        }

        return _Pnode;
    }

    /// <summary>
    /// When both pointers address the same byte, the swap is skipped. Otherwise the two bytes trade
    /// values through a temporary.
    /// </summary>
    internal static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right)
    {
        if ((nint)_Left != (nint)_Right)
        {
            var temp = *_Left;
            *_Left = *_Right;
            *_Right = temp;
        }
    }

    /// <summary>
    /// Has no body: destroying a node value here releases nothing.
    /// </summary>
    internal static unsafe void ReleaseNodeValue(std.ListLink._Node* _Ptr)
    {
    }

    internal static unsafe void ReleaseNodeWithAllocator(std.NodeAllocatorRef* a, std.ListLink._Node* _Ptr)
    {
        ReleaseNodeValue(_Ptr);
    }

    /// <summary>
    /// Reports whether the iterator's first slot holds a non-null container pointer.
    /// ClearIteratorBase sets that slot to null.
    /// </summary>
    internal static unsafe bool IteratorIsNonNull(std._Iterator_base_aux* a)
    {
        return *(std._Container_base_aux**)a != null;
    }

    /// <summary>
    /// Same walk as the rightmost search, but it follows the first pointer slot of each node
    /// instead.
    /// </summary>
    internal static unsafe std.ListLink._Node* FindLeftmostNode(std.ListLink._Node* _Pnode)
    {
        while (*GetListNilFlag(*NodeLinkSlot(_Pnode)) == 0)
        {
            _Pnode = *NodeLinkSlot(_Pnode);
        }

        return _Pnode;
    }

    /// <summary>
    /// Steps the iterator in place through DecrementListIterator and returns it. This is the
    /// opposite direction to NormalizeConstIterator.
    /// </summary>
    internal static unsafe std.ListContainer.const_iterator* NextConstIterator(std.ListContainer.const_iterator* a)
    {
        DecrementListIterator(a);
        return a;
    }

    /// <summary>
    /// Nulls the first slot, which detaches the iterator from any container so that
    /// IteratorIsNonNull returns false.
    /// </summary>
    internal static unsafe std._Iterator_base_aux* ClearIteratorBase(std._Iterator_base_aux* a)
    {
        *(std._Container_base_aux**)a = null;
        return a;
    }

    internal static unsafe std.IteratorRef* ClearIteratorRef(std.IteratorRef* a)
    {
        ClearIteratorBase((std._Iterator_base_aux*)a);
        return a;
    }

    /// <summary>
    /// ClearIteratorBaseRef goes to ClearIteratorRef and then to ClearIteratorBase through casts,
    /// so each layer clears the same first slot.
    /// </summary>
    internal static unsafe std.IteratorBaseRef* ClearIteratorBaseRef(std.IteratorBaseRef* _Right)
    {
        ClearIteratorRef((std.IteratorRef*)_Right);
        return _Right;
    }

    /// <summary>
    /// Copies the value held in the container's first slot into the iterator's first slot, not the
    /// container's own address.
    /// </summary>
    internal static unsafe void BindIteratorToContainer(std._Iterator_base_aux* a, std._Container_base_aux* _Pcont)
    {
        *(std._Container_base_aux**)a = *(std._Container_base_aux**)_Pcont;
    }

    /// <summary>
    /// Treats the iterator as a const iterator and lets ConstructListIterator record the node and
    /// the owning list.
    /// </summary>
    internal static unsafe std.ListContainer.iterator* SetIteratorNode(std.ListContainer.iterator* a, std.ListLink._Node* _Pnode, std.ListContainer* _Plist)
    {
        ConstructListIterator((std.ListContainer.const_iterator*)a, _Pnode, _Plist);
        return a;
    }

    /// <summary>
    /// The first slot of the structure returned by GetListHead is taken as the first node, and the iterator
    /// is bound to this container.
    /// </summary>
    internal static unsafe std.ListContainer.iterator* BeginListIterator(std.ListContainer* a, std.ListContainer.iterator* __result)
    {
        SetIteratorNode(__result, *(std.ListLink._Node**)GetListHead(a), a);
        return __result;
    }

    /// <summary>
    /// Views a node as a pointer to its first field, which FindLeftmostNode follows as the next
    /// link.
    /// </summary>
    internal static unsafe std.ListLink._Node** NodeLinkSlot(std.ListLink._Node* _Pnode)
    {
        var result = (std.ListLink._Node**)_Pnode;
        return result;
    }

    internal static unsafe void ReleaseNodeLinkSlot(std.ListLink._Node** _Ptr)
    {
    }

    internal static unsafe void ReleaseNodeLinkSlotWithAllocator(std.NodeAllocatorBinding* a, std.ListLink._Node** _Ptr)
    {
        ReleaseNodeLinkSlot(_Ptr);
    }

    /// <summary>
    /// Frees the node block through delete. The count argument does not change what is freed.
    /// </summary>
    internal static unsafe void DeallocateNodeList(std.NodeAllocatorRef* a, std.ListLink._Node* _Ptr, ulong __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Reinterprets the clearer as the list container itself and runs DestroyList on it.
    /// </summary>
    internal static unsafe void ClearListBase(std.ListClearer* a)
    {
        DestroyList((std.ListContainer*)a);
    }

    /// <summary>
    /// Hands the holder to ReleaseBugSlayerInterface. DetachBugSlayerInterface is the way to take
    /// the pointer without going through this release.
    /// </summary>
    internal static unsafe void DisposeBugSlayerHolder(BugSlayerHolder* a)
    {
        ReleaseBugSlayerInterface(a);
    }

    /// <summary>
    /// DeleteCriticalSection returns nothing, so this always reports 0. The section must not be
    /// held or used after this call.
    /// </summary>
    internal static unsafe int DeleteCriticalSectionSafe(CComCriticalSection* a)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)a);
        return 0;
    }

    /// <summary>
    /// The auto lock holder and the auto critical section share their layout with
    /// CComCriticalSection, so teardown goes straight to DeleteCriticalSectionSafe.
    /// </summary>
    internal static unsafe void DeleteAutoCriticalSection(CComAutoCriticalSection* a)
    {
        DeleteCriticalSectionSafe((CComCriticalSection*)a);
    }

    internal static unsafe void DeleteAutoLockHolder(AutoLockHolder* a)
    {
        DeleteAutoCriticalSection((CComAutoCriticalSection*)a);
    }

    /// <summary>
    /// Only a zero first byte in the holder clears the static bgm. A non-zero byte leaves bgm as it
    /// was.
    /// </summary>
    internal static unsafe void ClearFlagAIfZero(FlagHolderA* a)
    {
        if (*(byte*)a == 0)
        {
            bgm = false;
        }
    }

    /// <summary>
    /// Forwards through a cast to the bgm check, so both holder types read the same first byte.
    /// </summary>
    internal static unsafe void ClearFlagBIfZero(FlagHolderB* a)
    {
        ClearFlagAIfZero((FlagHolderA*)a);
    }

    /// <summary>
    /// Same pattern as the bgm check, but this one clears the static bgn.
    /// </summary>
    internal static unsafe void ClearFlagCIfZero(FlagHolderC* a)
    {
        if (*(byte*)a == 0)
        {
            bgn = false;
        }
    }

    /// <summary>
    /// Forwards through a cast to the bgn check.
    /// </summary>
    internal static unsafe void ClearFlagDIfZero(FlagHolderD* a)
    {
        ClearFlagCIfZero((FlagHolderC*)a);
    }

    /// <summary>
    /// Same pattern again, this time clearing the static bgo when the first byte is zero.
    /// </summary>
    internal static unsafe void ClearFlagEIfZero(FlagHolderE* a)
    {
        if (*(byte*)a == 0)
        {
            bgo = false;
        }
    }

    internal static unsafe void ClearFlagFIfZero(FlagHolderF* a)
    {
        ClearFlagEIfZero((FlagHolderE*)a);
    }

    /// <summary>
    /// Blocks until the calling thread owns the section. The return value is always 0.
    /// </summary>
    internal static unsafe int EnterCriticalSectionSafe(CComCriticalSection* a)
    {
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)a);
        return 0;
    }

    /// <summary>
    /// The guard keeps the lock pointer in its first 8 bytes. ReleaseCriticalSectionGuard reads it
    /// back, so every acquire must be matched by exactly one release on the same guard.
    /// </summary>
    internal static unsafe AutoLockHolder.Guard* AcquireCriticalSectionGuard(AutoLockHolder.Guard* a, CComAutoCriticalSection* lock_)
    {
        *(long*)a = (nint)lock_;
        // Enters the section only after the pointer is stored, so the release path finds the right
        // lock.
        EnterCriticalSectionSafe(*(CComCriticalSection**)a);
        return a;
    }

    internal static unsafe int LeaveCriticalSectionSafe(CComCriticalSection* a)
    {
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)a);
        return 0;
    }

    /// <summary>
    /// Leaves the section whose pointer was stored by AcquireCriticalSectionGuard. If that acquire
    /// did not come first, the slot holds no valid lock.
    /// </summary>
    internal static unsafe void ReleaseCriticalSectionGuard(AutoLockHolder.Guard* a)
    {
        LeaveCriticalSectionSafe(*(CComCriticalSection**)a);
    }

    internal static unsafe void* AllocateRaw(ulong sz)
    {
        return @new(sz);
    }

    /// <summary>
    /// Frees the strings owned by the data block through FreeBstrDataStrings. The block itself
    /// stays allocated.
    /// </summary>
    internal static unsafe void ReleaseBstrData(_bstr_t.Data_t* a)
    {
        FreeBstrDataStrings(a);
    }

    /// <summary>
    /// The strings are always released, and bit 0 of b decides whether the block is deleted too.
    /// For example, b=1 frees both, while b=0 or b=2 frees only the strings. The block pointer is
    /// returned either way.
    /// </summary>
    internal static unsafe void* FreeBstrData(_bstr_t.Data_t* a, uint b)
    {
        ReleaseBstrData(a);
        if ((b & 1u) != 0u)
        {
            delete(a);
        }

        return a;
    }

    internal static unsafe void FreeBstrIfSet(_bstr_t* a)
    {
        // The first slot holds the shared data block. Zero means nothing is attached.
        if (*(long*)a != 0)
        {
            // Drops one reference on the shared data, then zeroes the slot so that a second call
            // does nothing.
            ReleaseBstrDataReference(*(_bstr_t.Data_t**)a);
            *(long*)a = 0L;
        }
    }

    internal static unsafe void FreeBstr(_bstr_t* a)
    {
        FreeBstrIfSet(a);
    }

    internal static unsafe _variant_t* InitVariant(_variant_t* a)
    {
        VariantInit((tagVARIANT*)a);
        return a;
    }

    internal static unsafe void ClearVariant(_variant_t* a)
    {
        VariantClear((tagVARIANT*)a);
    }

    internal static unsafe char** BstrDataChars(_bstr_t.Data_t* a)
    {
        var result = (char**)a;
        return result;
    }

    /// <summary>
    /// Returns null when the _bstr_t holds no data block. Otherwise it returns the character
    /// pointer stored in the first slot of the data block.
    /// </summary>
    internal static unsafe char* GetBstrChars(_bstr_t* a)
    {
        var result = *(_bstr_t**)a != null ? *(char**)BstrDataChars(*(_bstr_t.Data_t**)a) : null;
        return result;
    }

    /// <summary>
    /// Stores GetLastError in the first int of the holder. This must run before any call that can
    /// overwrite the thread's last error.
    /// </summary>
    internal static unsafe SaveLastError* CaptureLastError(SaveLastError* a)
    {
        *(int*)a = (int)GetLastError();
        return a;
    }

    /// <summary>
    /// Puts the saved code back with SetLastError, so code after a cleanup step still sees the
    /// error from before it.
    /// </summary>
    internal static unsafe void RestoreLastError(SaveLastError* a)
    {
        nint dwErrCode = *(int*)a;
        SetLastError((uint)dwErrCode);
    }

    /// <summary>
    /// Returns the raw interface pointer from the holder's first slot without adding a reference.
    /// The holder keeps ownership.
    /// </summary>
    internal static unsafe ITS_BugSlayerUtil.IBugSlayer* GetBugSlayerInterface(BugSlayerHolder* a)
    {
        var result = *(long*)a;
        return (ITS_BugSlayerUtil.IBugSlayer*)result;
    }

    internal static unsafe void ResetFakeBuilderManager(FakeBuilderManager* a)
    {
    }

    /// <summary>
    /// True when the holder's first slot is non-zero.
    /// </summary>
    internal static unsafe bool HasBugSlayerInterface(BugSlayerHolder* a)
    {
        return *(long*)a != 0L;
    }

    /// <summary>
    /// Reads the interface pointer, then zeroes the slot, so ownership of the reference passes to
    /// the caller and the holder no longer releases it.
    /// </summary>
    internal static unsafe ITS_BugSlayerUtil.IBugSlayer* DetachBugSlayerInterface(BugSlayerHolder* a)
    {
        ITS_BugSlayerUtil.IBugSlayer* result;
        var _iFit = *(long*)a;
        *(long*)a = 0L;
        result = (ITS_BugSlayerUtil.IBugSlayer*)_iFit;
        return result;
    }

    /// <summary>
    /// Stores the client pointer in the result's first slot and returns the result unchanged.
    /// </summary>
    internal static unsafe ProcessResult* SetProcessResultClient(ProcessResult* a, BugSlayerClient* pBugSlayer_)
    {
        *(long*)a = (nint)pBugSlayer_;
        return a;
    }

    /// <summary>
    /// The decrement is done on the plain int and the new value is reinterpreted as unsigned. For
    /// example, 1 returns 0, and 0 returns 4294967295.
    /// </summary>
    internal static unsafe uint DecrementRefCount(int* p)
    {
        *p = *p - 1;
        var newVal = (uint)*p;
        return newVal;
    }

    /// <summary>
    /// Treats the ref counter as a bare int and returns the count left after DecrementRefCount.
    /// </summary>
    internal static unsafe uint ReleaseRefCount(ATL.RefCounter* a)
    {
        var result = DecrementRefCount((int*)a);
        return result;
    }

    /// <summary>
    /// Adds one and returns the new count as unsigned. For example, 0 returns 1.
    /// </summary>
    internal static unsafe uint IncrementRefCount(int* p)
    {
        *p = *p + 1;
        var newVal = (uint)*p;
        return newVal;
    }

    internal static unsafe uint AddRefCount(ATL.RefCounter* a)
    {
        var result = IncrementRefCount((int*)a);
        return result;
    }

    /// <summary>
    /// Always returns null, meaning there is no category map.
    /// </summary>
    internal static unsafe ATL._ATL_CATMAP_ENTRY* NullCatmapEntry()
    {
        ATL._ATL_CATMAP_ENTRY* result = null;
        return result;
    }

    /// <summary>
    /// Orders symbol infos by the signed int at the start of each record. For example, -5 sorts
    /// before 3.
    /// </summary>
    internal static unsafe bool CompareSymbolInfoLess(ForexBoard.CFXTSymbolList.lessPosition* a, ForexBoard.CFXTSymbolList.TSymbolInfo* _Left,
        ForexBoard.CFXTSymbolList.TSymbolInfo* _Right)
    {
        return *(int*)_Left < *(int*)_Right;
    }

    /// <summary>
    /// The finder starts with a _bstr_t, so copy-constructing the name into it is all the setup it
    /// needs. DisposeFinderByName releases that copy.
    /// </summary>
    internal static unsafe ForexBoard.CFXTSymbolList.SymbolFinderByName* InitFinderByName(ForexBoard.CFXTSymbolList.SymbolFinderByName* a,
        _bstr_t* Symbol)
    {
        CopyConstructBstr((_bstr_t*)a, Symbol);
        return a;
    }

    /// <summary>
    /// Copies the whole symbol info into the finder. DisposeFinderByInfo later frees the copied
    /// name.
    /// </summary>
    internal static unsafe ForexBoard.CFXTSymbolList.SymbolFinderByInfo* InitFinderByInfo(ForexBoard.CFXTSymbolList.SymbolFinderByInfo* a,
        ForexBoard.CFXTSymbolList.TSymbolInfo* Symbol)
    {
        ConstructSymbolInfoCopy((ForexBoard.CFXTSymbolList.TSymbolInfo*)a, Symbol);
        return a;
    }

    /// <summary>
    /// Delegates to ATL's table-driven lookup, using the interface map from GetSymbolListComMap,
    /// and returns its HRESULT unchanged.
    /// </summary>
    internal static unsafe int QueryCFXTSymbolListInterface(ForexBoard.CFXTSymbolList* a, _GUID* iid, void** ppvObject)
    {
        var result = AtlInternalQueryInterface(a, GetSymbolListComMap(), iid, ppvObject);
        return result;
    }

    /// <summary>
    /// Calls AddRefClassInfoProvider on the holder, viewed as an IProvideClassInfo, and returns the
    /// holder.
    /// </summary>
    internal static unsafe ATL.ProvideClassInfoHolder* ReleaseProvideClassInfo(ATL.ProvideClassInfoHolder* a)
    {
        AddRefClassInfoProvider((IProvideClassInfo*)a);
        return a;
    }

    /// <summary>
    /// Zeroes the factory's first slot and returns it.
    /// </summary>
    internal static unsafe CStoragesFactory* ResetStoragesFactory(CStoragesFactory* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// Copies the search name into the finder's leading _bstr_t. SymbolFinderMatches compares
    /// against this copy.
    /// </summary>
    internal static unsafe ForexBoard.SymbolFinder* InitSymbolFinder(ForexBoard.SymbolFinder* a, _bstr_t* Symbol)
    {
        CopyConstructBstr((_bstr_t*)a, Symbol);
        return a;
    }

    /// <summary>
    /// The symbol info must begin with a _bstr_t name. The match is whatever IsEqualBstr reports
    /// for that name and the finder's name.
    /// </summary>
    internal static unsafe bool SymbolFinderMatches(ForexBoard.SymbolFinder* a, ForexBoard.SymbolInfo* symbolInfo)
    {
        return IsEqualBstr((_bstr_t*)symbolInfo, (_bstr_t*)a);
    }

    /// <summary>
    /// Treats the collection as its symbol-list smart pointer and releases it through
    /// ReleaseSymbolComPtr.
    /// </summary>
    internal static unsafe void ReleaseCollectionBase(ATL.CollectionBase* a)
    {
        ReleaseSymbolComPtr((ATL.SymbolListBase*)a);
    }

    /// <summary>
    /// Reinterprets the holder as the symbol info map and destroys it with DestroySymbolInfoMap.
    /// </summary>
    internal static unsafe void DestroyVectorBase(std.VectorBaseHolder* a)
    {
        DestroySymbolInfoMap((std.SymbolInfoMap*)a);
    }

    internal static unsafe void DestroyVectorBaseRef(std.VectorBaseRefHolder* a)
    {
        DestroySymbolInfoVectorRef((std.SymbolInfoVectorRef*)a);
    }

    internal static unsafe void DisposeFinderByName(ForexBoard.CFXTSymbolList.SymbolFinderByName* a)
    {
        FreeBstr((_bstr_t*)a);
    }

    /// <summary>
    /// Copy-constructs the destination's name from the source's name, so each finder owns a
    /// separate _bstr_t reference.
    /// </summary>
    internal static unsafe ForexBoard.CFXTSymbolList.SymbolFinderByName* CopyFinderByName(ForexBoard.CFXTSymbolList.SymbolFinderByName* a,
        ForexBoard.CFXTSymbolList.SymbolFinderByName* b)
    {
        CopyConstructBstr((_bstr_t*)a, (_bstr_t*)b);
        return a;
    }

    /// <summary>
    /// Only the name owned by the copied symbol info is freed here.
    /// </summary>
    internal static unsafe void DisposeFinderByInfo(ForexBoard.CFXTSymbolList.SymbolFinderByInfo* a)
    {
        FreeSymbolInfoName((ForexBoard.CFXTSymbolList.TSymbolInfo*)a);
    }

    internal static unsafe ForexBoard.CFXTSymbolList.SymbolFinderByInfo* CopyFinderByInfo(ForexBoard.CFXTSymbolList.SymbolFinderByInfo* a,
        ForexBoard.CFXTSymbolList.SymbolFinderByInfo* b)
    {
        ConstructSymbolInfoCopy((ForexBoard.CFXTSymbolList.TSymbolInfo*)a, (ForexBoard.CFXTSymbolList.TSymbolInfo*)b);
        return a;
    }

    internal static unsafe void ReleaseAtlCollection(ATL.AtlCollection* a)
    {
        ReleaseSymbolListComPtr((ATL.AtlCollectionBase*)a);
    }

    /// <summary>
    /// Always returns a null wide-character pointer.
    /// </summary>
    internal static unsafe char* GetNullCharPointer()
    {
        char* result = null;
        return result;
    }

    /// <summary>
    /// Zeroes the interface slot without releasing any reference it held.
    /// </summary>
    internal static unsafe ComPointer* ResetComPointer(ComPointer* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// The slot is zeroed before the flag is tested, so even when E_POINTER is raised the pointer
    /// is already cleared.
    /// </summary>
    internal static unsafe ComPointer* ResetComPointerChecked(ComPointer* a, int @null)
    {
        *(long*)a = 0L;
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }

        return a;
    }

    /// <summary>
    /// The raw pointer is copied before AddRefSymbolPtr runs, so AddRefSymbolPtr works on the value just stored.
    /// </summary>
    internal static unsafe ComPointer* AssignComPointer(ComPointer* a, ComPointer* cp)
    {
        *(long*)a = *(long*)cp;
        AddRefSymbolPtr(a);
        return a;
    }

    /// <summary>
    /// Stores the new interface, then adds a reference through AddRefSymbolPtr, so the smart
    /// pointer owns one reference of its own.
    /// </summary>
    internal static unsafe ComPointer* AssignSymbolPointer(ComPointer* a, ForexBoard.IFXTSymbol* pInterface)
    {
        *(long*)a = (nint)pInterface;
        AddRefSymbolPtr(a);
        return a;
    }

    /// <summary>
    /// The flag is checked before AssignSymbolPtrInterface runs, so a non-zero flag raises an error and leaves the
    /// pointer untouched.
    /// </summary>
    internal static unsafe ComPointer* DetachComPointerChecked(ComPointer* a, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }

        var result = AssignSymbolPtrInterface(a, 0L);
        return result;
    }

    /// <summary>
    /// Releases the held symbol interface through ReleaseSymbolPtr.
    /// </summary>
    internal static unsafe void ReleaseComPointer(ComPointer* a)
    {
        ReleaseSymbolPtr(a);
    }

    /// <summary>
    /// Raises E_POINTER through _com_issue_error when the slot is empty. Otherwise it returns the
    /// stored interface without adding a reference.
    /// </summary>
    internal static unsafe ForexBoard.IFXTSymbol* GetSymbolPointer(ComPointer* a)
    {
        if (*(long*)a == 0L)
        {
            _com_issue_error(-2147467261);
        }

        var result = *(long*)a;
        return (ForexBoard.IFXTSymbol*)result;
    }

    /// <summary>
    /// Performs the same check and returns the same value as GetSymbolPointer.
    /// </summary>
    internal static unsafe ForexBoard.IFXTSymbol* GetSymbolPointerChecked(ComPointer* a)
    {
        if (*(long*)a == 0L)
        {
            _com_issue_error(-2147467261);
        }

        var result = *(long*)a;
        return (ForexBoard.IFXTSymbol*)result;
    }

    /// <summary>
    /// A non-zero flag raises E_POINTER before the slot is read. Otherwise the result is whether
    /// the slot is empty.
    /// </summary>
    internal static unsafe bool IsComPointerNull(ComPointer* a, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }

        return *(long*)a == 0L;
    }

    /// <summary>
    /// A null pointer sends the request to CreateSymbolListInstance with no object at all, and any other pointer is
    /// queried through QueryExistingObjectInterface. Both paths return the HRESULT unchanged.
    /// </summary>
    internal static unsafe int QueryInterfaceOrCreate(void* pv, _GUID* riid, void** ppv)
    {
        int result;
        if (pv == null)
        {
            result = CreateSymbolListInstance(null, riid, ppv);
        }
        else
        {
            result = QueryExistingObjectInterface(pv, riid, ppv);
        }

        return result;
    }

    /// <summary>
    /// These Foreach conversions only reinterpret the pointer and leave the memory untouched.
    /// </summary>
    internal static unsafe std.ForeachNc* ForeachToNc(boost.foreach_detail_.ForeachCollectionNq* a)
    {
        var result = (std.ForeachNc*)a;
        return result;
    }

    internal static unsafe std.ForeachNm* ForeachToNm(boost.foreach_detail_.ForeachCollectionNr* a)
    {
        var result = (std.ForeachNm*)a;
        return result;
    }

    /// <summary>
    /// Returns the symbol info the vector iterator currently refers to, as reported by
    /// GetSymbolInfoVectorIteratorValue.
    /// </summary>
    internal static unsafe ForexBoard.CFXTSymbolList.TSymbolInfo* GetSymbolInfoValue(std.SymbolInfoVector* a)
    {
        var result = GetSymbolInfoVectorIteratorValue((std.SymbolInfoVectorBase*)a);
        return result;
    }

    internal static unsafe ForexBoard.CFXTSymbolList.TSymbolInfo* GetSymbolInfoValueAlias(std.SymbolInfoVector* a)
    {
        var result = GetSymbolInfoValue(a);
        return result;
    }

    /// <summary>
    /// Steps the vector iterator in place through IncrementSymbolInfoVectorIterator and returns it.
    /// </summary>
    internal static unsafe std.SymbolInfoVector* ClearSymbolInfoVector(std.SymbolInfoVector* a)
    {
        IncrementSymbolInfoVectorIterator((std.SymbolInfoVectorBase*)a);
        return a;
    }

    /// <summary>
    /// Negates AreSymbolInfoVectorIteratorsEqual, giving the loop test used when walking symbol
    /// infos.
    /// </summary>
    internal static unsafe bool VectorsNotEqual(std.SymbolInfoVectorBase* a, std.SymbolInfoVectorBase* _Right)
    {
        return !AreSymbolInfoVectorIteratorsEqual(a, _Right);
    }

    internal static unsafe std.SymbolInfoForeachRange* ForeachToMp(boost.foreach_detail_.ForeachCollectionNs* a)
    {
        var result = (std.SymbolInfoForeachRange*)a;
        return result;
    }

    /// <summary>
    /// Zeroes the collection's interface slot through InitSymbolList and returns the collection.
    /// </summary>
    internal static unsafe ATL.CollectionBase* InitCollectionBase(ATL.CollectionBase* a)
    {
        InitSymbolList((ATL.SymbolListBase*)a);
        return a;
    }

    /// <summary>
    /// An empty pointer here reports E_FAIL through AtlThrow, while the smart-pointer accessors report
    /// E_POINTER instead.
    /// </summary>
    internal static unsafe ForexBoard.IFXTSymbol* GetSymbolListPointer(ATL.SymbolListBase* a)
    {
        if (*(long*)a == 0L)
        {
            AtlThrow(-2147467259);
        }

        var result = *(long*)a;
        return (ForexBoard.IFXTSymbol*)result;
    }

    /// <summary>
    /// The raw pointer is copied first and AddRefSymbolListPtr runs afterwards on the new copy.
    /// </summary>
    internal static unsafe SymbolListPointer* CopySymbolList(SymbolListPointer* a, SymbolListPointer* cp)
    {
        *(long*)a = *(long*)cp;
        AddRefSymbolListPtr(a);
        return a;
    }

    /// <summary>
    /// Stores the list interface, then adds a reference with AddRefSymbolListPtr.
    /// </summary>
    internal static unsafe SymbolListPointer* AssignSymbolListPointer(SymbolListPointer* a, ForexBoard.IFXTSymbolList* pInterface)
    {
        *(long*)a = (nint)pInterface;
        AddRefSymbolListPtr(a);
        return a;
    }

    /// <summary>
    /// AssignSymbolListPtrInterface is given the raw pointer value from the source, so the source keeps its own reference.
    /// </summary>
    internal static unsafe SymbolListPointer* AssignSymbolList(SymbolListPointer* a, SymbolListPointer* cp)
    {
        var result = AssignSymbolListPtrInterface(a, *(long*)cp);
        return result;
    }

    /// <summary>
    /// Releases the list interface through ReleaseSymbolListPtr.
    /// </summary>
    internal static unsafe void ReleaseSymbolList(SymbolListPointer* a)
    {
        ReleaseSymbolListPtr(a);
    }

    /// <summary>
    /// Raises E_POINTER on an empty slot. Otherwise it returns the list interface without adding a
    /// reference.
    /// </summary>
    internal static unsafe ForexBoard.IFXTSymbolList* GetSymbolListInterface(SymbolListPointer* a)
    {
        if (*(long*)a == 0L)
        {
            _com_issue_error(-2147467261);
        }

        var result = *(long*)a;
        return (ForexBoard.IFXTSymbolList*)result;
    }

    /// <summary>
    /// Returns the value the string map's const iterator refers to, as reported by
    /// GetStringMapIteratorValue.
    /// </summary>
    internal static unsafe std.StringValue* ConstIteratorToValue(std.StringMap.const_iterator* a)
    {
        var result = GetStringMapIteratorValue(a);
        return result;
    }

    /// <summary>
    /// Negates AreStringMapIteratorsEqual for loop termination.
    /// </summary>
    internal static unsafe bool StringConstIteratorsNotEqual(std.StringMap.const_iterator* a, std.StringMap.const_iterator* _Right)
    {
        return !AreStringMapIteratorsEqual(a, _Right);
    }

    /// <summary>
    /// Zeroes the holder's slot so that it starts out empty.
    /// </summary>
    internal static unsafe ComHolder* InitComHolder(ComHolder* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// ReleaseComHolderInterface runs on the holder first, and the slot is zeroed afterwards so no stale pointer is left
    /// behind. The method returns the slot address, ready to be filled as an output parameter.
    /// </summary>
    internal static unsafe IUnknown** ReleaseComHolderUnknowns(ComHolder* a)
    {
        ReleaseComHolderInterface(a);
        *(long*)a = 0L;
        var result = (IUnknown**)a;
        return result;
    }

    /// <summary>
    /// Zeroes the collection's interface slot through ResetAtlCollection.
    /// </summary>
    internal static unsafe ATL.AtlCollection* InitAtlCollection(ATL.AtlCollection* a)
    {
        ResetAtlCollection((ATL.AtlCollectionBase*)a);
        return a;
    }

    /// <summary>
    /// Same check as above: an empty collection pointer reports E_FAIL through AtlThrow before the
    /// stored value is returned.
    /// </summary>
    internal static unsafe ForexBoard.IFXTSymbolList* GetCollectionInterface(ATL.AtlCollectionBase* a)
    {
        if (*(long*)a == 0L)
        {
            AtlThrow(-2147467259);
        }

        var result = *(long*)a;
        return (ForexBoard.IFXTSymbolList*)result;
    }

    internal static unsafe std.ForeachNo* ForeachToNo(boost.foreach_detail_.ForeachCollectionNx* a)
    {
        var result = (std.ForeachNo*)a;
        return result;
    }

    /// <summary>
    /// These three teardown helpers each hand the object, cast to its target type, to gbj, gbu or
    /// gcd as they stand.
    /// </summary>
    internal static unsafe void DestroyOsBase(std.OsBase* a)
    {
        gbj((std.OsBaseTarget*)a);
    }

    internal static unsafe void DestroyOuBase(std.OuBase* a)
    {
        gbu((std.OuBaseTarget*)a);
    }

    internal static unsafe void DestroyOyBase(std.OyBase* a)
    {
        gcd((std.OyBaseTarget*)a);
    }

    /// <summary>
    /// Start of the symbol-info map teardown chain. It passes through
    /// DestroySymbolInfoMapPointerBase and DestroyOzBase and ends in ReleaseSymbolInfoMapAux.
    /// </summary>
    internal static unsafe void DestroySymbolInfoMapValueBase(std.SymbolInfoMapValueBase* a)
    {
        DestroySymbolInfoMapPointerBase((std.SymbolInfoMapPointerBase*)a);
    }

    /// <summary>
    /// DestroyOiBase goes through DestroyOlBase, DestroyOoBase and DestroyPaBase to end in gcr.
    /// </summary>
    internal static unsafe void DestroyOiBase(std.OiBase* a)
    {
        DestroyOlBase((std.OiBaseTarget*)a);
    }

    /// <summary>
    /// DestroyOjBase goes through DestroyOmBase, DestroyOqBase and DestroyPaRef, which also ends in
    /// gcr.
    /// </summary>
    internal static unsafe void DestroyOjBase(std.OjBase* a)
    {
        DestroyOmBase((std.OjBaseTarget*)a);
    }

    internal static unsafe void DestroySymbolInfoMapPointerBase(std.SymbolInfoMapPointerBase* a)
    {
        DestroyOzBase((std.SymbolInfoMapNodeBase*)a);
    }

    internal static unsafe void DestroyOlBase(std.OiBaseTarget* a)
    {
        DestroyOoBase((std.OlBase*)a);
    }

    internal static unsafe void DestroyOmBase(std.OjBaseTarget* a)
    {
        DestroyOqBase((std.OmBase*)a);
    }

    internal static unsafe void DestroyOzBase(std.SymbolInfoMapNodeBase* a)
    {
        ReleaseSymbolInfoMapAux((std.OzBase*)a);
    }

    internal static unsafe void DestroyOoBase(std.OlBase* a)
    {
        DestroyPaBase((std.OoBase*)a);
    }

    internal static unsafe void DestroyOqBase(std.OmBase* a)
    {
        DestroyPaRef((std.OqBase*)a);
    }

    internal static unsafe void DestroyPaBase(std.OoBase* a)
    {
        gcr((std.PaBase*)a);
    }

    /// <summary>
    /// Both DestroyPaBase and DestroyPaRef cast to the same PaBase type before calling gcr.
    /// </summary>
    internal static unsafe void DestroyPaRef(std.OqBase* a)
    {
        gcr((std.PaBase*)a);
    }

    internal static unsafe std.SymbolInfoAllocator* IdentitySymbolAllocator(std.SymbolInfoAllocator* a)
    {
        return a;
    }

    internal static unsafe std.SymbolInfoAllocator* CopySymbolAllocator(std.SymbolInfoAllocator* a, std.SymbolInfoAllocator* moduleLocalParameter_004)
    {
        return a;
    }

    internal static unsafe std.StoredDataVector* IdentityStoredDataVector(std.StoredDataVector* a)
    {
        return a;
    }

    internal static unsafe std.StoredDataVector* CopyStoredDataVector(std.StoredDataVector* a, std.StoredDataVector* moduleLocalParameter_001)
    {
        return a;
    }

    /// <summary>
    /// Finds the node's stored value and reinterprets it as a _bstr_t, since the string value
    /// begins with its key.
    /// </summary>
    internal static unsafe _bstr_t* NodeToBstr(std.StringNodeHolder._Node* _Pnode)
    {
        var result = StringValueToBstr(GetStringMapNodeValue(_Pnode));
        return result;
    }

    /// <summary>
    /// FindStringMapLowerBound takes the key and the node it returns is wrapped as an iterator bound to this map.
    /// </summary>
    internal static unsafe std.StringMap.iterator* InsertStringKeyIterator(std.StringMap* a, std.StringMap.iterator* __result, _bstr_t* _Keyval)
    {
        SetStringMapIteratorNode(__result, FindStringMapLowerBound(a, _Keyval), a);
        return __result;
    }

    /// <summary>
    /// Orders map keys by whatever IsLessThanBstr reports for the two strings.
    /// </summary>
    internal static unsafe bool BstrLessThan(std.StringLess* a, _bstr_t* _Left, _bstr_t* _Right)
    {
        return IsLessThanBstr(_Left, _Right);
    }

    internal static unsafe std.OwHolder* IdentityOwHolder(std.OwHolder* a)
    {
        return a;
    }

    internal static unsafe std.OwHolder* CopyOwHolder(std.OwHolder* a, std.OwHolder* moduleLocalParameter_001)
    {
        return a;
    }

    /// <summary>
    /// Builds the vector iterator from the element pointer and its owning vector through
    /// ConstructSymbolInfoVectorIterator.
    /// </summary>
    internal static unsafe std.SymbolInfoVector* AssignSymbolInfoVector(std.SymbolInfoVector* a, ForexBoard.CFXTSymbolList.TSymbolInfo* _Ptr, std._Container_base_aux* _Pvector)
    {
        ConstructSymbolInfoVectorIterator((std.SymbolInfoVectorBase*)a, _Ptr, _Pvector);
        return a;
    }

    /// <summary>
    /// Views a map node as a pointer to its first field, which is its leading link.
    /// </summary>
    internal static unsafe std.SymbolInfoMapNodeBase._Node** GetSymbolInfoMapNextLink(std.SymbolInfoMapNodeBase._Node* _Pnode)
    {
        var result = (std.SymbolInfoMapNodeBase._Node**)_Pnode;
        return result;
    }

    internal static unsafe std.OdHolder* CopyOdHolder(std.OdHolder* a, std.OdHolder* moduleLocalParameter_003)
    {
        return a;
    }

    /// <summary>
    /// Zeroes the interface slot without releasing anything. InitCollectionBase relies on this for
    /// its initial empty state.
    /// </summary>
    internal static unsafe ATL.SymbolListBase* InitSymbolList(ATL.SymbolListBase* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// Zeroes the smart pointer's slot without releasing any reference it held.
    /// </summary>
    internal static unsafe SymbolListPointer* ResetSymbolList(SymbolListPointer* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// Treats the iterator as a const iterator and records the node and the owning map through
    /// ConstructStringMapIterator.
    /// </summary>
    internal static unsafe std.StringMap.iterator* SetStringMapIteratorNode(std.StringMap.iterator* a, std.StringNodeHolder._Node* _Pnode, std.StringMap* _Plist)
    {
        ConstructStringMapIterator((std.StringMap.const_iterator*)a, _Pnode, _Plist);
        return a;
    }

    /// <summary>
    /// Returns the value at the mutable string-map iterator, using the const accessor through a
    /// cast.
    /// </summary>
    internal static unsafe std.StringValue* StringIteratorToValue(std.StringMap.iterator* a)
    {
        var result = GetStringMapIteratorValue((std.StringMap.const_iterator*)a);
        return result;
    }

    internal static unsafe ATL.AtlCollectionBase* ResetAtlCollection(ATL.AtlCollectionBase* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// Reinterprets the string holder and returns its wide characters through GetWideStringChars.
    /// </summary>
    internal static unsafe char* GetOxChars(std.OxChars* a)
    {
        var result = GetWideStringChars((std.PlChars*)a);
        return result;
    }

    /// <summary>
    /// ClearPbIterator goes to ClearPcIterator and then to ClearIteratorBase, so only the first
    /// slot is nulled.
    /// </summary>
    internal static unsafe std.PbIterator* ClearPbIterator(std.PbIterator* a)
    {
        ClearPcIterator((std.PcIterator*)a);
        return a;
    }

    internal static unsafe std.PcIterator* ClearPcIterator(std.PcIterator* a)
    {
        ClearIteratorBase((std._Iterator_base_aux*)a);
        return a;
    }

    /// <summary>
    /// Frees the symbol info block with delete, whatever count is given.
    /// </summary>
    internal static unsafe void DeallocateSymbolInfos(std.SymbolInfoAllocator* a, ForexBoard.CFXTSymbolList.TSymbolInfo* _Ptr, ulong __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Gets raw, unconstructed storage for _Count symbol infos from AllocateSymbolInfoArray.
    /// </summary>
    internal static unsafe ForexBoard.CFXTSymbolList.TSymbolInfo* AllocateSymbolInfos(std.SymbolInfoAllocator* a, ulong _Count)
    {
        var result = AllocateSymbolInfoArray(_Count, 0L);
        return result;
    }

    /// <summary>
    /// Frees the stored-data block with delete.
    /// </summary>
    internal static unsafe void DeallocateStoredData(std.StoredDataVector* a, ForexBoard.CFXTSymbolList.StoredData* _Ptr, ulong __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Gets raw storage for _Count stored-data records from AllocateStoredDataArray.
    /// </summary>
    internal static unsafe ForexBoard.CFXTSymbolList.StoredData* AllocateStoredData(std.StoredDataVector* a, ulong _Count)
    {
        var result = AllocateStoredDataArray(_Count, 0L);
        return result;
    }

    /// <summary>
    /// The first slot of the structure returned by GetStringMapHead is taken as the first node of the map.
    /// </summary>
    internal static unsafe std.StringMap.iterator* BeginStringMapIterator(std.StringMap* a, std.StringMap.iterator* __result)
    {
        SetStringMapIteratorNode(__result, *(std.StringNodeHolder._Node**)GetStringMapHead(a), a);
        return __result;
    }

    /// <summary>
    /// Only the pointer type changes: the string value is read as the _bstr_t at its start.
    /// </summary>
    internal static unsafe _bstr_t* StringValueToBstr(std.StringValue* _Val)
    {
        var result = (_bstr_t*)_Val;
        return result;
    }

    /// <summary>
    /// Frees the map node block with delete.
    /// </summary>
    internal static unsafe void DeallocateSymbolInfoMapNode(std.SymbolInfoMapNodeAllocator* a, std.SymbolInfoMapNodeBase._Node* _Ptr, ulong __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Gets raw storage for _Count map nodes from AllocateSymbolInfoMapNodes, without running any
    /// constructors.
    /// </summary>
    internal static unsafe std.SymbolInfoMapNodeBase._Node* AllocateSymbolInfoMapNodesWithAllocator(std.SymbolInfoMapNodeAllocator* a, ulong _Count)
    {
        var result = AllocateSymbolInfoMapNodes(_Count, 0L);
        return result;
    }

    /// <summary>
    /// Copies the node pointer *_Val into the slot through ConstructNodeHandleCopy. The allocator
    /// is not used.
    /// </summary>
    internal static unsafe void ConstructSymbolInfoMapSlotWithAllocator(std.SymbolInfoMapNodePointerAllocator* a, std.SymbolInfoMapNodeBase._Node** _Ptr, std.SymbolInfoMapNodeBase._Node** _Val)
    {
        ConstructNodeHandleCopy(_Ptr, _Val);
    }

    /// <summary>
    /// Destroys the slot through DestroySymbolInfoMapSlot, leaving the allocator aside.
    /// </summary>
    internal static unsafe void ReleaseSymbolInfoMapSlotWithAllocator(std.SymbolInfoMapNodePointerAllocator* a, std.SymbolInfoMapNodeBase._Node** _Ptr)
    {
        DestroySymbolInfoMapSlot(_Ptr);
    }

    /// <summary>
    /// Views the node as a pointer to its first field, the link slot.
    /// </summary>
    internal static unsafe std.OlBase._Node** OlNodeSlot(std.OlBase._Node* _Pnode)
    {
        var result = (std.OlBase._Node**)_Pnode;
        return result;
    }

    /// <summary>
    /// The first slot of the structure returned by GetSymbolInfoMapHead is taken as the first node, and the iterator
    /// is built for this map.
    /// </summary>
    internal static unsafe std.SymbolInfoMap.iterator* BeginSymbolInfoMapIterator(std.SymbolInfoMap* a, std.SymbolInfoMap.iterator* __result)
    {
        MakeMapIterator(__result, *(std.SymbolInfoMapNodeBase._Node**)GetSymbolInfoMapHead(a), a);
        return __result;
    }

    /// <summary>
    /// Frees the node with delete, whatever count is given.
    /// </summary>
    internal static unsafe void DeallocateOlNode(std.OlAllocator* a, std.OlBase._Node* _Ptr, ulong __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Destroys the node slot through DestroyHandleOl, leaving the allocator binding aside.
    /// </summary>
    internal static unsafe void ReleaseOlNodeSlot(std.OlAllocatorBinding* a, std.OlBase._Node** _Ptr)
    {
        DestroyHandleOl(_Ptr);
    }
}
