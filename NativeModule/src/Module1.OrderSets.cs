/*
 * Provides unsafe helpers for two set-like node containers holding order-category and
 * time-in-force values, plus a deque, several lists, Win32 window and text calls, and
 * Boost.FOREACH loop plumbing. Most iterator helpers cast a mutable iterator to its const_iterator
 * form, call the matching step, compare or dereference routine, and return the same pointer so
 * calls can be chained. Node helpers walk left and right links until a node's flag read through a
 * nil-flag accessor turns nonzero, and they split node destruction from memory release. The
 * foreach helpers turn a container pointer into begin and end iterators stored in auto_any_base
 * slots, then test, advance and dereference them in a loop. The boost type helpers all return null
 * pointers and matter only for their pointer types.
 */
using System.Runtime.CompilerServices;
using ITS_TradingPluginAPI;

internal partial class Module1
{
    /// <summary>
    /// Positions iter at the node FindTimeInForceSetLowerBound returns for _Keyval and returns iter
    /// itself. No node is created or linked here, so the container is left unchanged.
    /// </summary>
    internal static unsafe std.ake.iterator* InsertByKey(std.ake* self, std.ake.iterator* iter, MTPA_OrdrTimeInForce* _Keyval)
    {
        // The node found through FindTimeInForceSetLowerBound for the key becomes the iterator position, and the iterator
        // is bound to self.
        Module1.InitIteratorFromNode(iter, Module1.FindTimeInForceSetLowerBound(self, _Keyval), self);
        std.ake.iterator* ptr = iter;
        return ptr;
    }

    /// <summary>
    /// Returns self unchanged and reads or writes no field.
    /// </summary>
    internal static unsafe std.ald* Identity(std.ald* self)
    {
        return self;
    }

    /// <summary>
    /// Reads only the first 32-bit int of each key and compares strictly. For example, left 2 and
    /// right 5 give true, while left 5 and right 5 give false, so equal keys are never less than
    /// each other. self is not read, and each key must have at least four readable bytes.
    /// </summary>
    internal static unsafe bool IsKeyLess(std.akg* self, MTPA_OrdrTimeInForce* _Left, MTPA_OrdrTimeInForce* _Right)
    {
        return (*(int*)_Left < *(int*)_Right);
    }

    /// <summary>
    /// Views the mutable iterator as a const_iterator, which requires both to share one layout.
    /// Returns a pointer to the stored value rather than a copy, so writes through it change the
    /// element in place.
    /// </summary>
    internal static unsafe std.aks* GetValueRef(std.ake.iterator* iter)
    {
        std.aks* result = Module1.GetTimeInForceSetIteratorValue((std.ake.const_iterator*)iter);
        return result;
    }

    /// <summary>
    /// Advances through the const path and returns iter, like a prefix increment. The cast depends
    /// on both iterator types sharing one layout.
    /// </summary>
    internal static unsafe std.DequeContainer.iterator* AdvanceDequeIterator(std.DequeContainer.iterator* iter)
    {
        Module1.AdvanceDequeConstIterator((std.DequeContainer.const_iterator*)iter);
        std.DequeContainer.iterator* ptr = iter;
        return ptr;
    }

    /// <summary>
    /// The result is whatever lei returns for the same iterator viewed as a const_iterator. No copy
    /// is made.
    /// </summary>
    internal static unsafe std.aaq* GetElementRef(std.ListContainer2.iterator* iter)
    {
        std.aaq* result = Module1.lei((std.ListContainer2.const_iterator*)iter);
        return result;
    }

    /// <summary>
    /// Passes self, reinterpreted as ATL.vh, to ConstructWindowImplRoot and then returns self. The
    /// ATL.vh part must sit at offset zero of ATL.aai for the cast to hit the right fields.
    /// </summary>
    internal static unsafe ATL.aai* ReleaseAtlBase(ATL.aai* self)
    {
        Module1.ConstructWindowImplRoot((ATL.vh*)self);
        ATL.aai* ptr = self;
        return ptr;
    }

    /// <summary>
    /// Stores hWnd through AssignWindowHandle on the CWindow view of self and returns self for
    /// chaining. The handle is not checked here.
    /// </summary>
    internal static unsafe WTL.zv* AttachWindow(WTL.zv* self, HWND__* hWnd)
    {
        Module1.AssignWindowHandle((ATL.CWindow*)self, hWnd);
        WTL.zv* ptr = self;
        return ptr;
    }

    /// <summary>
    /// Assignment that copies nothing and never reads other. It returns self, so chained
    /// assignments still compile and run.
    /// </summary>
    [SpecialName]
    internal static unsafe std.ala* OpAssignAla(std.ala* self, std.ala* other)
    {
        return self;
    }

    /// <summary>
    /// Reinterprets the pointer without converting any value. The pointed-to data must start with a
    /// uint for reads through the result to make sense.
    /// </summary>
    internal static unsafe uint* CastAadToUint(std.aad* _Val)
    {
        uint* ptr = (uint*)_Val;
        return ptr;
    }

    /// <summary>
    /// Same pointer reinterpretation as CastAadToUint, applied to std.aaq.
    /// </summary>
    internal static unsafe uint* CastAaqToUint(std.aaq* _Val)
    {
        uint* ptr = (uint*)_Val;
        return ptr;
    }

    /// <summary>
    /// Prefix decrement. The iterator is changed in place and its own address is returned.
    /// </summary>
    internal static unsafe std.OrderedList.const_iterator* DecrementOrderedListConstIterator(std.OrderedList.const_iterator* iter)
    {
        Module1.DecrementOrderedListIterator(iter);
        std.OrderedList.const_iterator* ptr = iter;
        return ptr;
    }

    /// <summary>
    /// Same as AttachWindow, for WTL.aal. The CWindow part must be at offset zero.
    /// </summary>
    internal static unsafe WTL.aal* AttachWindowAal(WTL.aal* self, HWND__* hWnd)
    {
        Module1.AssignWindowHandle((ATL.CWindow*)self, hWnd);
        WTL.aal* ptr = self;
        return ptr;
    }

    /// <summary>
    /// Reinterprets the node address as the address of its first field, a node pointer.
    /// FindLeftmostOrderCategorySetNode follows the link it reads through this field.
    /// </summary>
    internal static unsafe std.akw._Node** NodeToLinkPtr(std.akw._Node* _Pnode)
    {
        std.akw._Node** ptr = (std.akw._Node**)_Pnode;
        return ptr;
    }

    /// <summary>
    /// AssignListIterator calls this for the first position of a foreach range. The list is not
    /// modified, and iter is both filled and returned.
    /// </summary>
    internal static unsafe std.akd.iterator* InsertIntoList(std.akd* self, std.akd.iterator* iter)
    {
        // The iterator starts at the node read through GetOrderCategorySetHead, bound to this list.
        Module1.InitIteratorAt(iter, *Module1.GetOrderCategorySetHead(self), self);
        std.akd.iterator* ptr = iter;
        return ptr;
    }

    /// <summary>
    /// Reinterprets the element pointer as an order category. The value is not copied or converted.
    /// </summary>
    internal static unsafe MTPA_OrdrCtgry* AsOrderCategory(std.akq* _Val)
    {
        MTPA_OrdrCtgry* ptr = (MTPA_OrdrCtgry*)_Val;
        return ptr;
    }

    /// <summary>
    /// Copies nothing and does not read other. It returns self.
    /// </summary>
    [SpecialName]
    internal static unsafe std.alb* OpAssignAlb(std.alb* self, std.alb* other)
    {
        return self;
    }

    /// <summary>
    /// Releases the node memory through delete without running DestroyOrderCategorySetNode, so any
    /// destruction must happen first through DeallocateNode. The count argument is not read, so
    /// exactly one node is freed per call.
    /// </summary>
    internal static unsafe void FreeNode(std.alg* self, std.akw._Node* _Ptr, ulong unused)
    {
        Module1.delete(_Ptr);
    }

    /// <summary>
    /// Delegates to NoOpNodePtr, whose body is empty. The pointer slot and the node it points to
    /// are both left untouched.
    /// </summary>
    internal static unsafe void DestroyNodePtr(std.alh* self, std.akw._Node **_Ptr)
    {
        Module1.NoOpNodePtr(_Ptr);
    }

    /// <summary>
    /// Builds the iterator through the const_iterator constructor, which binds it to both _Pnode
    /// and _Plist. The mutable and const forms must share one layout.
    /// </summary>
    internal static unsafe std.akd.iterator* InitIteratorAt(std.akd.iterator* iter, std.akw._Node* _Pnode, std.akd *_Plist)
    {
        Module1.ConstructOrderCategorySetIterator((std.akd.const_iterator*)iter, _Pnode, _Plist);
        std.akd.iterator* ptr = iter;
        return ptr;
    }

    /// <summary>
    /// Prefix increment in place. ResetListIterator reaches this to move a foreach cursor by one
    /// element.
    /// </summary>
    internal static unsafe std.akd.const_iterator* IncrementOrderCategorySetConstIterator(std.akd.const_iterator* iter)
    {
        Module1.IncrementOrderCategorySetIterator(iter);
        std.akd.const_iterator* ptr = iter;
        return ptr;
    }

    /// <summary>
    /// Prefix decrement in place. StepBackIterator uses it through a cast.
    /// </summary>
    internal static unsafe std.akd.const_iterator* RetreatConstIterator(std.akd.const_iterator* iter)
    {
        Module1.DecrementOrderCategorySetIterator(iter);
        std.akd.const_iterator* ptr = iter;
        return ptr;
    }

    /// <summary>
    /// Same first-field reinterpretation as NodeToLinkPtr, for time-in-force nodes.
    /// FindLeftmostTimeInForceSetNode uses it.
    /// </summary>
    internal static unsafe std.akx._Node** NodeToHeadPtr(std.akx._Node* _Pnode)
    {
        std.akx._Node** ptr = (std.akx._Node**)_Pnode;
        return ptr;
    }

    /// <summary>
    /// AssignKeyIterator calls this to get the first position of a foreach range over the
    /// time-in-force container. No node is added.
    /// </summary>
    internal static unsafe std.ake.iterator* InsertFromList(std.ake* self, std.ake.iterator* iter)
    {
        // The iterator starts at the node read through GetTimeInForceSetHead, bound to this list.
        Module1.InitIteratorFromNode(iter, *Module1.GetTimeInForceSetHead(self), self);
        std.ake.iterator* ptr = iter;
        return ptr;
    }

    /// <summary>
    /// Reinterprets the stored element as a time-in-force value. IsKeyLess compares the first int
    /// of the same type.
    /// </summary>
    internal static unsafe MTPA_OrdrTimeInForce* AsTimeInForce(std.aks* _Val)
    {
        MTPA_OrdrTimeInForce* ptr = (MTPA_OrdrTimeInForce*)_Val;
        return ptr;
    }

    /// <summary>
    /// Copies nothing and does not read other. It returns self.
    /// </summary>
    [SpecialName]
    internal static unsafe std.ald* OpAssignList(std.ald* self, std.ald* other)
    {
        return self;
    }

    /// <summary>
    /// Frees one node through delete, and the count argument is not read. DestroyTimeInForceSetNode
    /// is not called here, so DeallocateNodeAlj must run first if the node's contents need tearing
    /// down.
    /// </summary>
    internal static unsafe void FreeTimeInForceSetNode(std.alj* self, std.akx._Node* _Ptr, ulong unused)
    {
        Module1.delete(_Ptr);
    }

    /// <summary>
    /// Forwards to DestroyTimeInForceSetNodePtrCore, whose body is empty. Destroying the stored
    /// node pointer changes nothing.
    /// </summary>
    internal static unsafe void DestroyTimeInForceSetNodePtr(std.alk* self, std.akx._Node **_Ptr)
    {
        Module1.DestroyTimeInForceSetNodePtrCore(_Ptr);
    }

    /// <summary>
    /// Binds iter to _Pnode and _Plist through the const_iterator constructor. InsertByKey and
    /// InsertFromList both position iterators through this call.
    /// </summary>
    internal static unsafe std.ake.iterator* InitIteratorFromNode(std.ake.iterator* iter, std.akx._Node* _Pnode, std.ake *_Plist)
    {
        Module1.ConstructTimeInForceSetIterator((std.ake.const_iterator*)iter, _Pnode, _Plist);
        std.ake.iterator* ptr = iter;
        return ptr;
    }

    /// <summary>
    /// Prefix increment in place. ResetKeyIterator uses it to advance a foreach cursor over the
    /// time-in-force container.
    /// </summary>
    internal static unsafe std.ake.const_iterator* StepConstIterator(std.ake.const_iterator* iter)
    {
        Module1.IncrementTimeInForceSetIterator(iter);
        std.ake.const_iterator* ptr = iter;
        return ptr;
    }

    /// <summary>
    /// Prefix decrement in place, reached from StepBackKeyIterator.
    /// </summary>
    internal static unsafe std.ake.const_iterator* StepBackConstIterator(std.ake.const_iterator* iter)
    {
        Module1.DecrementTimeInForceSetIterator(iter);
        std.ake.const_iterator* ptr = iter;
        return ptr;
    }

    /// <summary>
    /// Prefix increment through IncrementDequeIterator, returning iter. AdvanceDequeIterator
    /// reaches this through a cast.
    /// </summary>
    internal static unsafe std.DequeContainer.const_iterator* AdvanceDequeConstIterator(std.DequeContainer.const_iterator* iter)
    {
        Module1.IncrementDequeIterator(iter);
        std.DequeContainer.const_iterator* ptr = iter;
        return ptr;
    }

    /// <summary>
    /// Steps the iterator through lgi in place and returns it. StepYuIterator uses it for the
    /// mutable form.
    /// </summary>
    internal static unsafe std.ListContainer2.const_iterator* StepYuConstIterator(std.ListContainer2.const_iterator* iter)
    {
        Module1.lgi(iter);
        std.ListContainer2.const_iterator* ptr = iter;
        return ptr;
    }

    /// <summary>
    /// Returns self unchanged after running ReleaseIteratorBase on its std.aln view, which ends in
    /// ClearIteratorBase. std.aln must begin at offset zero of std.all.
    /// </summary>
    internal static unsafe std.all* AsAlnBase(std.all* self)
    {
        Module1.ReleaseIteratorBase((std.aln*)self);
        std.all* ptr = self;
        return ptr;
    }

    /// <summary>
    /// Same as AsAlnBase, through ReleaseIteratorBaseAlt and the std.alo view.
    /// </summary>
    internal static unsafe std.alm* AsAloBase(std.alm* self)
    {
        Module1.ReleaseIteratorBaseAlt((std.alo*)self);
        std.alm* ptr = self;
        return ptr;
    }

    /// <summary>
    /// Clears the iterator bookkeeping through the _Iterator_base_aux view of self, then returns
    /// self.
    /// </summary>
    internal static unsafe std.aln* ReleaseIteratorBase(std.aln* self)
    {
        Module1.ClearIteratorBase((std._Iterator_base_aux*)self);
        std.aln* ptr = self;
        return ptr;
    }

    /// <summary>
    /// Identical in effect to ReleaseIteratorBase, for std.alo.
    /// </summary>
    internal static unsafe std.alo* ReleaseIteratorBaseAlt(std.alo* self)
    {
        Module1.ClearIteratorBase((std._Iterator_base_aux*)self);
        std.alo* ptr = self;
        return ptr;
    }

    /// <summary>
    /// Measures a wide string with the device context stored in the first field of self. An nCount
    /// of ~0, that is -1, means the string is null-terminated, so "abc" passed with -1 is measured
    /// as 3 characters. The Win32 result is returned as is: nonzero on success, zero on failure.
    /// </summary>
    internal static unsafe int MeasureTextExtent(WTL.ClipRegionHolder* self, char* lpszString, int nCount, tagSIZE* lpSize)
    {
        if (nCount == ~(0))
        {
            nCount = Module1.lstrlenW(lpszString);
        }
        int num = Module1.GetTextExtentPoint32W(*(HDC__**)self, lpszString, nCount, lpSize);
        return num;
    }

    /// <summary>
    /// The constant is positive, so the else branch never runs and the constant is always returned.
    /// self is not read.
    /// </summary>
    internal static unsafe ulong GetMaxElementCount(std.ala* self)
    {
        ulong num = 4611686018427387903UL;
        ulong result;
        if (0UL < num)
        {
            result = num;
        }
        else
        {
            result = 1UL;
        }
        return result;
    }

    /// <summary>
    /// Decrements through the const path and returns iter. Both iterator forms must share one
    /// layout.
    /// </summary>
    internal static unsafe std.OrderedList.iterator* StepBackOrderedListIterator(std.OrderedList.iterator* iter)
    {
        Module1.DecrementOrderedListConstIterator((std.OrderedList.const_iterator*)iter);
        std.OrderedList.iterator* ptr = iter;
        return ptr;
    }

    /// <summary>
    /// Forwards _Count with a second argument of 0 to AllocateDequeNodes. self is not read.
    /// </summary>
    internal static unsafe std.abb._Node* AllocateNodes(std.abz* self, ulong _Count)
    {
        std.abb._Node* result = Module1.AllocateDequeNodes(_Count, 0);
        return result;
    }

    /// <summary>
    /// Decrement in place through RetreatConstIterator.
    /// </summary>
    internal static unsafe std.akd.iterator* StepBackIterator(std.akd.iterator* iter)
    {
        Module1.RetreatConstIterator((std.akd.const_iterator*)iter);
        std.akd.iterator* ptr = iter;
        return ptr;
    }

    internal static unsafe bool IsNotEqualConst(std.akd.const_iterator* self, std.akd.const_iterator* _Right)
    {
        // This is the negation of AreOrderCategorySetIteratorsEqual, so it is true when the iterators differ.
        return !Module1.AreOrderCategorySetIteratorsEqual(self, _Right);
    }

    /// <summary>
    /// Decrement in place through StepBackConstIterator.
    /// </summary>
    internal static unsafe std.ake.iterator* StepBackKeyIterator(std.ake.iterator* iter)
    {
        Module1.StepBackConstIterator((std.ake.const_iterator*)iter);
        std.ake.iterator* ptr = iter;
        return ptr;
    }

    internal static unsafe bool IsNotEqualKeyConst(std.ake.const_iterator* self, std.ake.const_iterator* _Right)
    {
        // This is the negation of AreTimeInForceSetIteratorsEqual.
        return !Module1.AreTimeInForceSetIteratorsEqual(self, _Right);
    }

    /// <summary>
    /// Steps the mutable iterator through StepYuConstIterator, which calls lgi.
    /// </summary>
    internal static unsafe std.ListContainer2.iterator* StepYuIterator(std.ListContainer2.iterator* iter)
    {
        Module1.StepYuConstIterator((std.ListContainer2.const_iterator*)iter);
        std.ListContainer2.iterator* ptr = iter;
        return ptr;
    }

    /// <summary>
    /// Always returns the positive constant, because the comparison with zero is always true. self
    /// is not read.
    /// </summary>
    internal static unsafe ulong GetMaxCount(std.abi* self)
    {
        ulong num = 384307168202282325UL;
        ulong result;
        if (0UL < num)
        {
            result = num;
        }
        else
        {
            result = 1UL;
        }
        return result;
    }

    /// <summary>
    /// Forwards _Count and 0 to AllocateOrderedListNodes.
    /// </summary>
    internal static unsafe std.aaz._Node* AllocateNodesAbu(std.abu* self, ulong _Count)
    {
        std.aaz._Node* result = Module1.AllocateOrderedListNodes(_Count, 0);
        return result;
    }

    /// <summary>
    /// Copies the node pointer held in *_Val into the slot at _Ptr through CopyNodePtr. self is not
    /// read.
    /// </summary>
    internal static unsafe void ConstructNodePtr(std.abv* self, std.aaz._Node **_Ptr, std.aaz._Node **_Val)
    {
        Module1.CopyNodePtr(_Ptr, _Val);
    }

    /// <summary>
    /// Always returns the constant, like GetMaxCount.
    /// </summary>
    internal static unsafe ulong GetMaxCountAbl(std.abl* self)
    {
        ulong num = 384307168202282325UL;
        ulong result;
        if (0UL < num)
        {
            result = num;
        }
        else
        {
            result = 1UL;
        }
        return result;
    }

    /// <summary>
    /// Forwards _Count and 0 to lli and returns its result.
    /// </summary>
    internal static unsafe std.aba._Node* AllocateNodesAbx(std.abx* self, ulong _Count)
    {
        std.aba._Node* result = Module1.lli(_Count, 0);
        return result;
    }

    /// <summary>
    /// Copies *_Val into the slot at _Ptr through CopyNodePtrAba.
    /// </summary>
    internal static unsafe void ConstructNodePtrAby(std.aby* self, std.aba._Node **_Ptr, std.aba._Node **_Val)
    {
        Module1.CopyNodePtrAba(_Ptr, _Val);
    }

    /// <summary>
    /// Copies *_Val into the slot at _Ptr through CopyNodePtrAbb.
    /// </summary>
    internal static unsafe void ConstructNodePtrAca(std.aca* self, std.abb._Node **_Ptr, std.abb._Node **_Val)
    {
        Module1.CopyNodePtrAbb(_Ptr, _Val);
    }

    /// <summary>
    /// Example: start at N with right link R, and R's right link S has a nonzero flag. R's flag is
    /// zero, so the walk moves to R, then stops at S's nonzero flag and returns R. If N's immediate
    /// right neighbour already has a nonzero flag, N itself is returned.
    /// </summary>
    internal static unsafe std.akw._Node* FindRightmostOrderCategorySetNode(std.akw._Node* _Pnode)
    {
        // The loop descends while the value read through GetOrderCategorySetNilFlag on the next node is zero and stops at
        // the last node before that value turns nonzero. The start node must itself satisfy that
        // condition, or the walk reads through an invalid link.
        while (*Module1.GetOrderCategorySetNilFlag(*Module1.GetOrderCategorySetRightLink(_Pnode)) == 0)
        {
            _Pnode = *Module1.GetOrderCategorySetRightLink(_Pnode);
        }
        std.akw._Node* result = _Pnode;
        return result;
    }

    /// <summary>
    /// Example: if the first-field link of N leads to a node with a nonzero flag, N is returned
    /// unchanged. Otherwise the walk moves one link at a time until the next node's flag is
    /// nonzero.
    /// </summary>
    internal static unsafe std.akw._Node* FindLeftmostOrderCategorySetNode(std.akw._Node* _Pnode)
    {
        // This mirrors FindRightmostOrderCategorySetNode but follows the link stored at offset zero of the node,
        // as read through NodeToLinkPtr.
        while (*Module1.GetOrderCategorySetNilFlag(*Module1.NodeToLinkPtr(_Pnode)) == 0)
        {
            _Pnode = *Module1.NodeToLinkPtr(_Pnode);
        }
        std.akw._Node* result = _Pnode;
        return result;
    }

    /// <summary>
    /// Always returns the positive constant, and self is not read.
    /// </summary>
    internal static unsafe ulong GetMaxSizeAlb(std.alb* self)
    {
        ulong num = 1152921504606846975UL;
        ulong result;
        if (0UL < num)
        {
            result = num;
        }
        else
        {
            result = 1UL;
        }
        return result;
    }

    /// <summary>
    /// Forwards _Count and 0 to AllocateOrderCategorySetNodes.
    /// </summary>
    internal static unsafe std.akw._Node* AllocateNodesAlg(std.alg* self, ulong _Count)
    {
        std.akw._Node* result = Module1.AllocateOrderCategorySetNodes(_Count, 0);
        return result;
    }

    /// <summary>
    /// Pairs with FreeNode: this path runs DestroyOrderCategorySetNode without freeing memory,
    /// while FreeNode frees memory without destroying.
    /// </summary>
    internal static unsafe void DeallocateNode(std.alg* self, std.akw._Node *_Ptr)
    {
        Module1.DeallocateNodeAkw(_Ptr);
    }

    /// <summary>
    /// Copies *_Val into the slot at _Ptr through CopyNodePtrAkw.
    /// </summary>
    internal static unsafe void ConstructNodePtrAlh(std.alh* self, std.akw._Node **_Ptr, std.akw._Node **_Val)
    {
        Module1.CopyNodePtrAkw(_Ptr, _Val);
    }

    /// <summary>
    /// If the node just to the right of _Pnode already has a nonzero flag, _Pnode is returned
    /// unchanged. _Pnode must not itself be the flagged node.
    /// </summary>
    internal static unsafe std.akx._Node* FindRightmostTimeInForceSetNode(std.akx._Node* _Pnode)
    {
        // The loop descends through the GetTimeInForceSetRightLink link until the GetTimeInForceSetNilFlag value of the next node is nonzero,
        // and it returns the last node reached before that.
        while (*Module1.GetTimeInForceSetNilFlag(*Module1.GetTimeInForceSetRightLink(_Pnode)) == 0)
        {
            _Pnode = *Module1.GetTimeInForceSetRightLink(_Pnode);
        }
        std.akx._Node* result = _Pnode;
        return result;
    }

    internal static unsafe std.akx._Node* FindLeftmostTimeInForceSetNode(std.akx._Node* _Pnode)
    {
        // This is the mirror of FindRightmostTimeInForceSetNode, following the link at offset zero of the
        // node, as read through NodeToHeadPtr.
        while (*Module1.GetTimeInForceSetNilFlag(*Module1.NodeToHeadPtr(_Pnode)) == 0)
        {
            _Pnode = *Module1.NodeToHeadPtr(_Pnode);
        }
        std.akx._Node* result = _Pnode;
        return result;
    }

    /// <summary>
    /// Always returns the positive constant, and self is not read.
    /// </summary>
    internal static unsafe ulong GetMaxSizeAld(std.ald* self)
    {
        ulong num = 1152921504606846975UL;
        ulong result;
        if (0UL < num)
        {
            result = num;
        }
        else
        {
            result = 1UL;
        }
        return result;
    }

    /// <summary>
    /// Forwards _Count and 0 to AllocateTimeInForceSetNodes.
    /// </summary>
    internal static unsafe std.akx._Node* AllocateNodesAlj(std.alj* self, ulong _Count)
    {
        std.akx._Node* result = Module1.AllocateTimeInForceSetNodes(_Count, 0);
        return result;
    }

    /// <summary>
    /// Runs DestroyTimeInForceSetNode through DeallocateNodeAkx but does not free memory.
    /// FreeTimeInForceSetNode releases it.
    /// </summary>
    internal static unsafe void DeallocateNodeAlj(std.alj* self, std.akx._Node *_Ptr)
    {
        Module1.DeallocateNodeAkx(_Ptr);
    }

    /// <summary>
    /// Copies *_Val into the slot at _Ptr through CopyNodePtrAkx.
    /// </summary>
    internal static unsafe void ConstructNodePtrAlk(std.alk* self, std.akx._Node **_Ptr, std.akx._Node **_Val)
    {
        Module1.CopyNodePtrAkx(_Ptr, _Val);
    }

    /// <summary>
    /// Inclusive bounds using the enum's integer values. X equal to XMin or XMax is in range, and
    /// if XMin exceeds XMax no X passes.
    /// </summary>
    internal static unsafe bool IsInMonthRange(int* X, tsDateTime.EMonth* XMin, tsDateTime.EMonth* XMax)
    {
        return *X >= (int)(*XMin) && *X <= (int)(*XMax);
    }

    /// <summary>
    /// Inclusive. With min 1 and max 5, X of 5 gives true and X of 0 gives false.
    /// </summary>
    internal static unsafe bool IsInIntRange(int* X, int* XMin, int* XMax)
    {
        return *X >= *XMin && *X <= *XMax;
    }

    /// <summary>
    /// X is widened to int before comparing, so a negative XMin works. With min -5 and max 10, X of
    /// 0 gives true.
    /// </summary>
    internal static unsafe bool IsInUShortRange(ushort* X, int* XMin, int* XMax)
    {
        return *X >= *XMin && *X <= *XMax;
    }

    /// <summary>
    /// Always returns null and never reads source. Like the other boost helpers down to
    /// MakeZsSeqRange, only the pointer type matters, so the result must never be dereferenced.
    /// </summary>
    internal static unsafe boost.alp* MakeListSeq(std.aki* source)
    {
        boost.alp* ptr = default(boost.alp*);
        return ptr;
    }

    internal static unsafe boost.mpl.alq* ListSeqHead(boost.alp* source)
    {
        boost.mpl.alq* ptr = default(boost.mpl.alq*);
        return ptr;
    }

    /// <summary>
    /// Returns null; neither source nor index is read.
    /// </summary>
    internal static unsafe boost.mpl.qh* MakeListSeqIndex(std.aki* source, int index)
    {
        boost.mpl.qh* ptr = default(boost.mpl.qh*);
        return ptr;
    }

    internal static unsafe boost.mpl.alr* ListSeqJoin(boost.mpl.alq* first, boost.mpl.qh* second)
    {
        boost.mpl.alr* ptr = default(boost.mpl.alr*);
        return ptr;
    }

    /// <summary>
    /// Returns null. The hack argument is not read and serves only for overload selection by type.
    /// </summary>
    internal static unsafe boost.@foreach.als* MakeListForeachRange(std.aki **source, boost_foreach_argument_dependent_lookup_hack hack)
    {
        boost.@foreach.als* ptr = default(boost.@foreach.als*);
        return ptr;
    }

    internal static unsafe boost.mpl.alt* ListForeachBegin(boost.@foreach.als* source)
    {
        boost.mpl.alt* ptr = default(boost.mpl.alt*);
        return ptr;
    }

    internal static unsafe boost.@foreach.alu* MakeOrderCategorySetLightweightProxyTag(std.aki **source, boost_foreach_argument_dependent_lookup_hack hack)
    {
        boost.@foreach.alu* ptr = default(boost.@foreach.alu*);
        return ptr;
    }

    internal static unsafe boost.mpl.alv* ListForeachNext(boost.mpl.alt* first, boost.@foreach.alu* second)
    {
        boost.mpl.alv* ptr = default(boost.mpl.alv*);
        return ptr;
    }

    internal static unsafe boost.mpl.alw* ListForeachJoin(boost.mpl.alr* first, boost.mpl.alv* second)
    {
        boost.mpl.alw* ptr = default(boost.mpl.alw*);
        return ptr;
    }

    internal static unsafe boost.aly* MakeListSeqEnd(std.aki* source)
    {
        boost.aly* ptr = default(boost.aly*);
        return ptr;
    }

    internal static unsafe boost.foreach_detail_.alz* MakeListSeqRange(std.aki* source, boost.mpl.qh* tag)
    {
        boost.foreach_detail_.alz* ptr = default(boost.foreach_detail_.alz*);
        return ptr;
    }

    /// <summary>
    /// Both slots are reinterpreted as order-category iterators and compared. The foreach loop
    /// keeps running while this is false.
    /// </summary>
    internal static unsafe bool ListForeachAtEnd(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.alz* unused)
    {
        return Module1.AreOrderCategorySetIteratorsEqual((std.akd.const_iterator*)Module1.CastToListIterator(cur), (std.akd.const_iterator*)Module1.CastToListIterator(end));
    }

    /// <summary>
    /// Moves the cursor forward by one element through ResetListIterator. The cursor is not reset
    /// to the start.
    /// </summary>
    internal static unsafe void ListForeachAdvance(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.alz* unused)
    {
        Module1.ResetListIterator(Module1.CastToListIterator(cur));
    }

    /// <summary>
    /// Returns a pointer to the element at the cursor, obtained from GetAkqFromIterator. The
    /// element is not copied.
    /// </summary>
    internal static unsafe std.akq* ListForeachCurrent(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.alz* unused)
    {
        std.akq* result = Module1.GetAkqFromIterator(Module1.CastToListIterator(cur));
        return result;
    }

    /// <summary>
    /// Returns null; source is not read.
    /// </summary>
    internal static unsafe boost.amb* MakeKeySeq(std.akj* source)
    {
        boost.amb* ptr = default(boost.amb*);
        return ptr;
    }

    internal static unsafe boost.mpl.amc* KeySeqHead(boost.amb* source)
    {
        boost.mpl.amc* ptr = default(boost.mpl.amc*);
        return ptr;
    }

    internal static unsafe boost.mpl.qh* MakeKeySeqIndex(std.akj* source, int index)
    {
        boost.mpl.qh* ptr = default(boost.mpl.qh*);
        return ptr;
    }

    internal static unsafe boost.mpl.amd* KeySeqJoin(boost.mpl.amc* first, boost.mpl.qh* second)
    {
        boost.mpl.amd* ptr = default(boost.mpl.amd*);
        return ptr;
    }

    /// <summary>
    /// Returns null. Neither source nor the hack argument is read.
    /// </summary>
    internal static unsafe boost.@foreach.ame* MakeKeyForeachRange(std.akj **source, boost_foreach_argument_dependent_lookup_hack hack)
    {
        boost.@foreach.ame* ptr = default(boost.@foreach.ame*);
        return ptr;
    }

    internal static unsafe boost.mpl.amf* KeyForeachBegin(boost.@foreach.ame* source)
    {
        boost.mpl.amf* ptr = default(boost.mpl.amf*);
        return ptr;
    }

    internal static unsafe boost.@foreach.amg* MakeTimeInForceSetLightweightProxyTag(std.akj **source, boost_foreach_argument_dependent_lookup_hack hack)
    {
        boost.@foreach.amg* ptr = default(boost.@foreach.amg*);
        return ptr;
    }

    internal static unsafe boost.mpl.amh* KeyForeachNext(boost.mpl.amf* first, boost.@foreach.amg* second)
    {
        boost.mpl.amh* ptr = default(boost.mpl.amh*);
        return ptr;
    }

    internal static unsafe boost.mpl.ami* KeyForeachJoin(boost.mpl.amd* first, boost.mpl.amh* second)
    {
        boost.mpl.ami* ptr = default(boost.mpl.ami*);
        return ptr;
    }

    internal static unsafe boost.amk* MakeKeySeqEnd(std.akj* source)
    {
        boost.amk* ptr = default(boost.amk*);
        return ptr;
    }

    internal static unsafe boost.foreach_detail_.aml* MakeKeySeqRange(std.akj* source, boost.mpl.qh* tag)
    {
        boost.foreach_detail_.aml* ptr = default(boost.foreach_detail_.aml*);
        return ptr;
    }

    /// <summary>
    /// The slots must hold time-in-force iterators, compared through
    /// AreTimeInForceSetIteratorsEqual.
    /// </summary>
    internal static unsafe bool KeyForeachAtEnd(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.aml* unused)
    {
        return Module1.AreTimeInForceSetIteratorsEqual((std.ake.const_iterator*)Module1.CastToKeyIterator(cur), (std.ake.const_iterator*)Module1.CastToKeyIterator(end));
    }

    /// <summary>
    /// Advances the cursor by one through ResetKeyIterator and StepConstIterator.
    /// </summary>
    internal static unsafe void KeyForeachAdvance(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.aml* unused)
    {
        Module1.ResetKeyIterator(Module1.CastToKeyIterator(cur));
    }

    /// <summary>
    /// Returns a pointer into the element at the cursor through GetValueRef, without copying it.
    /// </summary>
    internal static unsafe std.aks* KeyForeachCurrent(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.aml* unused)
    {
        std.aks* result = Module1.GetValueRef(Module1.CastToKeyIterator(cur));
        return result;
    }

    /// <summary>
    /// Returns null; source is not read.
    /// </summary>
    internal static unsafe boost.amn* MakeZsSeq(std.zs* source)
    {
        boost.amn* ptr = default(boost.amn*);
        return ptr;
    }

    internal static unsafe boost.mpl.amo* ZsSeqHead(boost.amn* source)
    {
        boost.mpl.amo* ptr = default(boost.mpl.amo*);
        return ptr;
    }

    internal static unsafe boost.mpl.qh* MakeZsSeqIndex(std.zs* source, int index)
    {
        boost.mpl.qh* ptr = default(boost.mpl.qh*);
        return ptr;
    }

    internal static unsafe boost.mpl.amp* ZsForeachStep(boost.mpl.amo* first, boost.mpl.qh* second)
    {
        boost.mpl.amp* ptr = default(boost.mpl.amp*);
        return ptr;
    }

    /// <summary>
    /// Returns null. source and the hack argument are not read.
    /// </summary>
    internal static unsafe boost.@foreach.amq* MakeZsForeachRange(std.zs **source, boost_foreach_argument_dependent_lookup_hack hack)
    {
        boost.@foreach.amq* ptr = default(boost.@foreach.amq*);
        return ptr;
    }

    internal static unsafe boost.mpl.amr* ZsForeachBegin(boost.@foreach.amq* source)
    {
        boost.mpl.amr* ptr = default(boost.mpl.amr*);
        return ptr;
    }

    internal static unsafe boost.@foreach.ams* MakeDequeLightweightProxyTag(std.zs **source, boost_foreach_argument_dependent_lookup_hack hack)
    {
        boost.@foreach.ams* ptr = default(boost.@foreach.ams*);
        return ptr;
    }

    internal static unsafe boost.mpl.amt* ZsForeachNext(boost.mpl.amr* first, boost.@foreach.ams* second)
    {
        boost.mpl.amt* ptr = default(boost.mpl.amt*);
        return ptr;
    }

    internal static unsafe boost.mpl.amu* ZsForeachJoin(boost.mpl.amp* first, boost.mpl.amt* second)
    {
        boost.mpl.amu* ptr = default(boost.mpl.amu*);
        return ptr;
    }

    internal static unsafe boost.amw* MakeZsSeqEnd(std.zs* source)
    {
        boost.amw* ptr = default(boost.amw*);
        return ptr;
    }

    internal static unsafe boost.foreach_detail_.amx* MakeZsSeqRange(std.zs* source, boost.mpl.qh* tag)
    {
        boost.foreach_detail_.amx* ptr = default(boost.foreach_detail_.amx*);
        return ptr;
    }

    internal static unsafe bool DequeForeachAtEnd(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.amx* unused)
    {
        // Both slots must hold deque iterators, compared through AreDequeIteratorsEqual.
        return Module1.AreDequeIteratorsEqual((std.DequeContainer.const_iterator*)Module1.CastToDequeIterator(cur), (std.DequeContainer.const_iterator*)Module1.CastToDequeIterator(end));
    }

    /// <summary>
    /// Advances the deque cursor in place through StepDequeIterator.
    /// </summary>
    internal static unsafe void DequeForeachAdvance(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.amx* unused)
    {
        Module1.StepDequeIterator(Module1.CastToDequeIterator(cur));
    }

    /// <summary>
    /// Returns a pointer to the uint element under the cursor through GetDequeValueRef.
    /// </summary>
    internal static unsafe uint* DequeForeachCurrent(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.amx* unused)
    {
        uint* result = Module1.GetDequeValueRef(Module1.CastToDequeIterator(cur));
        return result;
    }

    /// <summary>
    /// The body is empty. DestroyNodePtr depends on this, leaving the slot and its node unchanged.
    /// </summary>
    internal static unsafe void NoOpNodePtr(std.akw._Node **_Ptr)
    {

    }

    /// <summary>
    /// The body is empty. DestroyTimeInForceSetNodePtr relies on it.
    /// </summary>
    internal static unsafe void DestroyTimeInForceSetNodePtrCore(std.akx._Node **_Ptr)
    {

    }

    /// <summary>
    /// Converting assignment from std.abi: nothing is copied, and self is returned.
    /// </summary>
    internal static unsafe std.abv* OpAssignAbv(std.abv* self, std.abi* other)
    {
        return self;
    }

    internal static unsafe std.aby* OpAssignAby(std.aby* self, std.abl* other)
    {
        return self;
    }

    internal static unsafe std.aca* OpAssignAca(std.aca* self, std.ala* other)
    {
        return self;
    }

    internal static unsafe std.alh* OpAssignAlh(std.alh* self, std.alb* other)
    {
        return self;
    }

    internal static unsafe std.alk* OpAssignAlk(std.alk* self, std.ald* other)
    {
        return self;
    }

    internal static unsafe std.abu* OpAssignAbu(std.abu* self, std.abi* other)
    {
        return self;
    }

    /// <summary>
    /// Constructs a node pointer in the slot at _Ptr and copies the pointer value only. The node it
    /// refers to is shared, not duplicated.
    /// </summary>
    internal static unsafe void CopyNodePtr(std.aaz._Node **_Ptr, std.aaz._Node **_Val)
    {
        // The 8-byte size matches the single node pointer stored in the slot.
        std.aaz._Node **result = (std.aaz._Node**)Module1.PlacementNew(8UL, _Ptr);
        // The null check guards the write in case PlacementNew returns null. A null return leaves
        // the slot unset.
        if (result != null)
        {
            *result = *_Val;
        }
    }

    internal static unsafe std.abx* OpAssignAbx(std.abx* self, std.abl* other)
    {
        return self;
    }

    /// <summary>
    /// Same slot copy as CopyNodePtr, for std.aba nodes. Only the pointer is copied.
    /// </summary>
    internal static unsafe void CopyNodePtrAba(std.aba._Node **_Ptr, std.aba._Node **_Val)
    {
        std.aba._Node **result = (std.aba._Node**)Module1.PlacementNew(8UL, _Ptr);
        if (result != null)
        {
            *result = *_Val;
        }
    }

    internal static unsafe std.abz* OpAssignAbz(std.abz* self, std.ala* other)
    {
        return self;
    }

    /// <summary>
    /// Same slot copy for std.abb nodes.
    /// </summary>
    internal static unsafe void CopyNodePtrAbb(std.abb._Node **_Ptr, std.abb._Node **_Val)
    {
        std.abb._Node **result = (std.abb._Node**)Module1.PlacementNew(8UL, _Ptr);
        if (result != null)
        {
            *result = *_Val;
        }
    }

    internal static unsafe std.alg* OpAssignAlg(std.alg* self, std.alb* other)
    {
        return self;
    }

    /// <summary>
    /// DeallocateNode calls this. The node is torn down in place, but its memory stays allocated.
    /// </summary>
    internal static unsafe void DeallocateNodeAkw(std.akw._Node *_Ptr)
    {
        // Flags of 0 mean the node is not freed by DeleteNodeOptional. Only the DestroyOrderCategorySetNode step runs.
        Module1.DeleteNodeOptional(_Ptr, 0);
    }

    /// <summary>
    /// Copies only the pointer value into the slot. The node is shared, not duplicated.
    /// </summary>
    internal static unsafe void CopyNodePtrAkw(std.akw._Node **_Ptr, std.akw._Node **_Val)
    {
        std.akw._Node **result = (std.akw._Node**)Module1.PlacementNew(8UL, _Ptr);
        if (result != null)
        {
            *result = *_Val;
        }
    }

    internal static unsafe std.alj* OpAssignAlj(std.alj* self, std.ald* other)
    {
        return self;
    }

    internal static unsafe void DeallocateNodeAkx(std.akx._Node *_Ptr)
    {
        // Flags of 0 mean the node is not freed by DeleteTimeInForceSetNodeOptional. Only the DestroyTimeInForceSetNode step runs.
        Module1.DeleteTimeInForceSetNodeOptional(_Ptr, 0);
    }

    /// <summary>
    /// Same pointer-only slot copy, for time-in-force nodes.
    /// </summary>
    internal static unsafe void CopyNodePtrAkx(std.akx._Node **_Ptr, std.akx._Node **_Val)
    {
        std.akx._Node **result = (std.akx._Node**)Module1.PlacementNew(8UL, _Ptr);
        if (result != null)
        {
            *result = *_Val;
        }
    }

    /// <summary>
    /// Converting assignment that copies nothing and returns self. The overloads that follow behave
    /// the same way for their source types.
    /// </summary>
    internal static unsafe std.AuxAllocator* OpAssignEk(std.AuxAllocator* self, std.abi* other)
    {
        return self;
    }

    internal static unsafe std.AuxAllocator* OpAssignEkAbl(std.AuxAllocator* self, std.abl* other)
    {
        return self;
    }

    internal static unsafe std.AuxAllocator* OpAssignEkAla(std.AuxAllocator* self, std.ala* other)
    {
        return self;
    }

    internal static unsafe std.AuxAllocator* OpAssignEkAlb(std.AuxAllocator* self, std.alb* other)
    {
        return self;
    }

    internal static unsafe std.AuxAllocator* OpAssignEkAld(std.AuxAllocator* self, std.ald* other)
    {
        return self;
    }

    internal static unsafe void* DeleteNodeOptional(std.akw._Node *node, uint flags)
    {
        // The DestroyOrderCategorySetNode step always runs. Memory is freed only when bit 0 of flags is set.
        // DeallocateNodeAkw passes 0, so on that path the node memory is not released here.
        Module1.DestroyOrderCategorySetNode(node);
        if ((flags & 1) != 0)
        {
            Module1.delete(node);
        }
        // The node's address is returned even after it was freed with bit 0 set. Callers must not
        // dereference it in that case.
        void* result = node;
        return result;
    }

    internal static unsafe void* DeleteTimeInForceSetNodeOptional(std.akx._Node *node, uint flags)
    {
        // The DestroyTimeInForceSetNode step always runs, and memory is freed only when bit 0 of flags is set.
        // DeallocateNodeAkx passes 0.
        Module1.DestroyTimeInForceSetNode(node);
        if ((flags & 1) != 0)
        {
            Module1.delete(node);
        }
        // The address is returned whether or not it was freed. After a call with bit 0 set, it
        // must not be dereferenced.
        void* result = node;
        return result;
    }

    /// <summary>
    /// Stores the container pointer from *t in the first field of self and returns self.
    /// </summary>
    internal static unsafe boost.foreach_detail_.alx* AssignAlxPtr(boost.foreach_detail_.alx* self, std.aki **t)
    {
        *(std.aki**)self = *t;
        boost.foreach_detail_.alx* result = self;
        return result;
    }

    /// <summary>
    /// Advances by exactly one position through IncrementOrderCategorySetConstIterator.
    /// ListForeachAdvance depends on this step.
    /// </summary>
    internal static unsafe std.akd.iterator* ResetListIterator(std.akd.iterator* iter)
    {
        Module1.IncrementOrderCategorySetConstIterator((std.akd.const_iterator*)iter);
        std.akd.iterator* result = iter;
        return result;
    }

    /// <summary>
    /// Stores the container pointer from *t in the first field of self.
    /// </summary>
    internal static unsafe boost.foreach_detail_.amj* AssignAmjPtr(boost.foreach_detail_.amj* self, std.akj **t)
    {
        *(std.akj**)self = *t;
        boost.foreach_detail_.amj* result = self;
        return result;
    }

    /// <summary>
    /// Advances by one through StepConstIterator. KeyForeachAdvance uses it.
    /// </summary>
    internal static unsafe std.ake.iterator* ResetKeyIterator(std.ake.iterator* iter)
    {
        Module1.StepConstIterator((std.ake.const_iterator*)iter);
        std.ake.iterator* result = iter;
        return result;
    }

    /// <summary>
    /// Returns a pointer to the element rather than a copy, so writing through it changes the
    /// deque.
    /// </summary>
    internal static unsafe uint* GetDequeValueRef(std.DequeContainer.iterator* iter)
    {
        uint* result = Module1.GetDequeIteratorValue((std.DequeContainer.const_iterator*)iter);
        return result;
    }

    /// <summary>
    /// Advances through IncrementDequeConstIterator in place. DequeForeachAdvance uses this path.
    /// </summary>
    internal static unsafe std.DequeContainer.iterator* StepDequeIterator(std.DequeContainer.iterator* iter)
    {
        Module1.IncrementDequeConstIterator((std.DequeContainer.const_iterator*)iter);
        std.DequeContainer.iterator* result = iter;
        return result;
    }

    /// <summary>
    /// Stores the pointer from *t in the first field of self and returns self.
    /// </summary>
    internal static unsafe boost.foreach_detail_.amv* AssignAmvPtr(boost.foreach_detail_.amv* self, std.zs **t)
    {
        *(std.zs**)self = *t;
        boost.foreach_detail_.amv* result = self;
        return result;
    }

    /// <summary>
    /// X is widened to int before comparing. With min -5 and max 0, X of -3 gives true.
    /// </summary>
    internal static unsafe bool IsInShortRange(short* X, int* XMin, int* XMax)
    {
        return *X >= *XMin && *X <= *XMax;
    }

    /// <summary>
    /// Inclusive month bounds for a short field, compared as ints.
    /// </summary>
    internal static unsafe bool IsInShortMonthRange(short* X, tsDateTime.EMonth* XMin, tsDateTime.EMonth* XMax)
    {
        return *X >= (int)(*XMin) && *X <= (int)(*XMax);
    }

    /// <summary>
    /// Reinterprets the foreach slot as a stored container pointer. The slot must already hold one.
    /// </summary>
    internal static unsafe std.aki **CastToAkiPtr(boost.foreach_detail_.auto_any_base* source)
    {
        std.aki **ptr = (std.aki**)source;
        return ptr;
    }

    /// <summary>
    /// Passes t through unchanged.
    /// </summary>
    internal static unsafe std.aki *ForwardAki(std.aki *t)
    {
        std.aki *result = t;
        return result;
    }

    /// <summary>
    /// Sets iter to the first position of the container through AssignListIterator and
    /// InsertIntoList.
    /// </summary>
    internal static unsafe std.akd.iterator* SetListIteratorValue(std.akd.iterator* iter, std.aki *r)
    {
        Module1.AssignListIterator(iter, r);
        std.akd.iterator* ptr = iter;
        return ptr;
    }

    /// <summary>
    /// Sets iter to the end position through GetOrderCategorySetRangeEnd. Together with
    /// SetListIteratorValue, this gives the begin and end pair that ListForeachAtEnd compares.
    /// </summary>
    internal static unsafe std.akd.iterator* EndOrderCategorySetRange(std.akd.iterator* iter, std.aki *r)
    {
        Module1.GetOrderCategorySetRangeEnd(iter, r);
        std.akd.iterator* ptr = iter;
        return ptr;
    }

    /// <summary>
    /// The slot must already hold an order-category iterator. The cast performs no check.
    /// </summary>
    internal static unsafe std.akd.iterator* CastToListIterator(boost.foreach_detail_.auto_any_base* source)
    {
        std.akd.iterator* ptr = (std.akd.iterator*)source;
        return ptr;
    }

    /// <summary>
    /// The slot must already hold a container pointer of type std.akj.
    /// </summary>
    internal static unsafe std.akj **CastToAkjPtr(boost.foreach_detail_.auto_any_base* source)
    {
        std.akj **ptr = (std.akj**)source;
        return ptr;
    }

    /// <summary>
    /// Passes t through unchanged.
    /// </summary>
    internal static unsafe std.akj *ForwardAkj(std.akj *t)
    {
        std.akj *result = t;
        return result;
    }

    /// <summary>
    /// Sets iter to the first position through AssignKeyIterator and InsertFromList.
    /// </summary>
    internal static unsafe std.ake.iterator* BeginTimeInForceSetRange(std.ake.iterator* iter, std.akj *r)
    {
        Module1.AssignKeyIterator(iter, r);
        std.ake.iterator* ptr = iter;
        return ptr;
    }

    /// <summary>
    /// Sets iter to the end position through GetTimeInForceSetEnd. It does not step backward.
    /// </summary>
    internal static unsafe std.ake.iterator* AssignKeyIteratorBack(std.ake.iterator* iter, std.akj *r)
    {
        Module1.GetTimeInForceSetEnd(iter, r);
        std.ake.iterator* ptr = iter;
        return ptr;
    }

    /// <summary>
    /// The slot must already hold a time-in-force iterator. No check is made.
    /// </summary>
    internal static unsafe std.ake.iterator* CastToKeyIterator(boost.foreach_detail_.auto_any_base* source)
    {
        std.ake.iterator* ptr = (std.ake.iterator*)source;
        return ptr;
    }

    /// <summary>
    /// The slot must already hold a std.zs pointer.
    /// </summary>
    internal static unsafe std.zs **CastToZsPtr(boost.foreach_detail_.auto_any_base* source)
    {
        std.zs **ptr = (std.zs**)source;
        return ptr;
    }

    /// <summary>
    /// Passes t through unchanged.
    /// </summary>
    internal static unsafe std.zs *ForwardZs(std.zs *t)
    {
        std.zs *result = t;
        return result;
    }

    /// <summary>
    /// Sets iter to the start of the range through GetDequeRangeBegin.
    /// </summary>
    internal static unsafe std.DequeContainer.iterator* BeginDequeRange(std.DequeContainer.iterator* iter, std.zs *r)
    {
        Module1.GetDequeRangeBegin(iter, r);
        std.DequeContainer.iterator* ptr = iter;
        return ptr;
    }

    /// <summary>
    /// Sets iter to the end of the range through GetDequeRangeEnd. DequeForeachAtEnd compares
    /// against this.
    /// </summary>
    internal static unsafe std.DequeContainer.iterator* EndDequeRange(std.DequeContainer.iterator* iter, std.zs *r)
    {
        Module1.GetDequeRangeEnd(iter, r);
        std.DequeContainer.iterator* ptr = iter;
        return ptr;
    }

    /// <summary>
    /// The slot must already hold a deque iterator. The cast is unchecked.
    /// </summary>
    internal static unsafe std.DequeContainer.iterator* CastToDequeIterator(boost.foreach_detail_.auto_any_base* source)
    {
        std.DequeContainer.iterator* ptr = (std.DequeContainer.iterator*)source;
        return ptr;
    }

    /// <summary>
    /// Returns tag unchanged; iter is not read.
    /// </summary>
    internal static unsafe std.bidirectional_iterator_tag* TagBidirectional(std.bidirectional_iterator_tag* tag, std.OrderedList.iterator* iter)
    {
        std.bidirectional_iterator_tag* result = tag;
        return result;
    }

    /// <summary>
    /// Returns v unchanged; the int argument is not read.
    /// </summary>
    internal static unsafe std.aki *ForwardAkiTagged(std.aki *v, int unused)
    {
        std.aki *result = v;
        return result;
    }

    /// <summary>
    /// Stores v in the first field of self. A later GetAmzValue returns the same pointer.
    /// </summary>
    internal static unsafe boost.detail.amz* SetAmzValue(boost.detail.amz* self, std.aki *v)
    {
        *(std.aki**)self = v;
        boost.detail.amz* result = self;
        return result;
    }

    /// <summary>
    /// Reads back the pointer stored by SetAmzValue.
    /// </summary>
    internal static unsafe std.aki *GetAmzValue(boost.detail.amz* self)
    {
        std.aki *result = *(std.aki**)self;
        return result;
    }

    internal static unsafe std.akj *ForwardAkjTagged(std.akj *v, int unused)
    {
        std.akj *result = v;
        return result;
    }

    /// <summary>
    /// Stores v in the first field of self, to be read back by GetAnaValue.
    /// </summary>
    internal static unsafe boost.detail.ana* SetAnaValue(boost.detail.ana* self, std.akj *v)
    {
        *(std.akj**)self = v;
        boost.detail.ana* result = self;
        return result;
    }

    /// <summary>
    /// Returns the pointer stored by SetAnaValue.
    /// </summary>
    internal static unsafe std.akj *GetAnaValue(boost.detail.ana* self)
    {
        std.akj *result = *(std.akj**)self;
        return result;
    }

    internal static unsafe std.zs *ForwardZsTagged(std.zs *v, int unused)
    {
        std.zs *result = v;
        return result;
    }

    /// <summary>
    /// Stores v in the first field of self, to be read back by GetAnbValue.
    /// </summary>
    internal static unsafe boost.detail.anb* SetAnbValue(boost.detail.anb* self, std.zs *v)
    {
        *(std.zs**)self = v;
        boost.detail.anb* result = self;
        return result;
    }

    /// <summary>
    /// Returns the pointer stored by SetAnbValue.
    /// </summary>
    internal static unsafe std.zs *GetAnbValue(boost.detail.anb* self)
    {
        std.zs *result = *(std.zs**)self;
        return result;
    }

    /// <summary>
    /// c is reinterpreted as the order-category container. The callee takes its arguments in the
    /// opposite order, container first.
    /// </summary>
    internal static unsafe std.akd.iterator* AssignListIterator(std.akd.iterator* iter, std.aki *c)
    {
        Module1.InsertIntoList((std.akd*)c, iter);
        std.akd.iterator* ptr = iter;
        return ptr;
    }

    /// <summary>
    /// c is reinterpreted as the container, and iter is set to its end position.
    /// </summary>
    internal static unsafe std.akd.iterator* GetOrderCategorySetRangeEnd(std.akd.iterator* iter, std.aki *c)
    {
        Module1.GetOrderCategorySetEnd((std.akd*)c, iter);
        std.akd.iterator* ptr = iter;
        return ptr;
    }

    /// <summary>
    /// c is reinterpreted as the time-in-force container, and iter is set to its first position.
    /// </summary>
    internal static unsafe std.ake.iterator* AssignKeyIterator(std.ake.iterator* iter, std.akj *c)
    {
        Module1.InsertFromList((std.ake*)c, iter);
        std.ake.iterator* ptr = iter;
        return ptr;
    }
}
