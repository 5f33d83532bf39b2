/*
 * Thin interop helpers over raw native pointers for a symbol list: typed views of pointer-sized
 * slots, in-place construction and teardown of container elements, iterator and range plumbing,
 * archive load and save chains, COM and BSTR helpers, checked unsigned arithmetic, and GC handles
 * that let native memory refer to a managed symbols-storage object. Most members either
 * reinterpret an 8-byte slot as a pointer or forward to another Module1 member after casting to
 * another view, and many return their first argument so calls can be chained. Element construction
 * goes through PlacementNew with a fixed size and copies only when the returned place is non-null.
 * Interface slots are released before they are overwritten, so they must be zero or hold a live
 * pointer. GC handles must be allocated before they are set, read or freed.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Reinterprets the foreach holder's storage as a string-map iterator by a pointer cast, with
	/// no copy; this is valid only when the holder stores that iterator at its start.
	/// </summary>
	internal static unsafe std.StringMap.iterator* AsIterator(boost.foreach_detail_.auto_any_base* anyBase)
	{
		return (std.StringMap.iterator*)anyBase;
	}

	/// <summary>
	/// Forwards to the tagged overload, which reads the element pointer straight out of the 8-byte
	/// iterator slot.
	/// </summary>
	internal static unsafe ForexBoard.CFXTSymbolList.TSymbolInfo* ReadSymbolInfoPtr(ForexBoard.CFXTSymbolList.TSymbolInfo** _It)
	{
		return Module1.ReadSymbolInfoPtr(_It, default(std._Unchanged_checked_iterator_base_type_tag));
	}

	/// <summary>
	/// Returns the given tag unchanged; first and last are not read.
	/// </summary>
	internal static unsafe std.random_access_iterator_tag* PassRandomAccessTagForSymbols(std.random_access_iterator_tag* tag, ForexBoard.CFXTSymbolList.TSymbolInfo** first, ForexBoard.CFXTSymbolList.TSymbolInfo** last)
	{
		return tag;
	}

	/// <summary>
	/// Returns an empty default tag; the range bounds are not read, so only the result's type
	/// carries meaning.
	/// </summary>
	internal static unsafe std._Nonscalar_ptr_iterator_tag MakeNonscalarTagForSymbols(ForexBoard.CFXTSymbolList.TSymbolInfo** first, ForexBoard.CFXTSymbolList.TSymbolInfo** last)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	internal static unsafe std.bidirectional_iterator_tag* PassBidirectionalTag(std.bidirectional_iterator_tag* tag, std.SymbolInfoForeachRange.Cursor* cursor)
	{
		return tag;
	}

	internal static unsafe ForexBoard.CFXTSymbolList.StoredData* ReadStoredDataPtr(ForexBoard.CFXTSymbolList.StoredData** _It)
	{
		return Module1.ReadStoredDataPtr(_It, default(std._Unchanged_checked_iterator_base_type_tag));
	}

	internal static unsafe std.random_access_iterator_tag* PassRandomAccessTagForData(std.random_access_iterator_tag* tag, ForexBoard.CFXTSymbolList.StoredData** first, ForexBoard.CFXTSymbolList.StoredData** last)
	{
		return tag;
	}

	internal static unsafe std._Nonscalar_ptr_iterator_tag MakeNonscalarTagForData(ForexBoard.CFXTSymbolList.StoredData** first, ForexBoard.CFXTSymbolList.StoredData** last)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	internal static unsafe std._Undefined_move_tag UndefinedMoveTagForSymbols(ForexBoard.CFXTSymbolList.TSymbolInfo** iterator)
	{
		return default(std._Undefined_move_tag);
	}

	internal static unsafe std._Undefined_move_tag UndefinedMoveTagForData(ForexBoard.CFXTSymbolList.StoredData** iterator)
	{
		return default(std._Undefined_move_tag);
	}

	internal static unsafe std._Scalar_ptr_iterator_tag MakeScalarPtrTag(sbyte** first, sbyte** last)
	{
		return default(std._Scalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Has no body, so releasing a char range here neither touches the characters nor calls the
	/// allocator.
	/// </summary>
	internal static unsafe void ReleaseChars(sbyte* _First, sbyte* _Last, std.CharAllocator* _Al, std._Scalar_ptr_iterator_tag tag)
	{
	}

	/// <summary>
	/// Returns the first allocator as is; the second one is not read.
	/// </summary>
	internal static unsafe std.AuxAllocator* PassThroughEk(std.AuxAllocator* allocator, std.CharAllocator* other)
	{
		return allocator;
	}

	/// <summary>
	/// Views the finder as a _bstr_t, so its string must sit at offset zero for FreeBstr to release
	/// the right data.
	/// </summary>
	internal static unsafe void FreeBstr(ForexBoard.SymbolFinder* finder)
	{
		Module1.FreeBstr((_bstr_t*)finder);
	}

	/// <summary>
	/// Copies source's string into target through the same _bstr_t view and returns target for
	/// chaining.
	/// </summary>
	internal static unsafe ForexBoard.SymbolFinder* AssignBstr(ForexBoard.SymbolFinder* target, ForexBoard.SymbolFinder* source)
	{
		Module1.CopyBstr((_bstr_t*)target, (_bstr_t*)source);
		return target;
	}

	internal static unsafe _GUID* NewGuid()
	{
		return Module1.GetSymbolGuid();
	}

	/// <summary>
	/// Reads the raw interface pointer out of cp and lets AssignSymbolPointer handle the reference
	/// counting for target.
	/// </summary>
	internal static unsafe ComPointer* CopyInterface(ComPointer* target, ComPointer* cp)
	{
		// The first 8 bytes of cp hold the raw interface pointer; cp itself is not modified.
		return Module1.AssignSymbolPointer(target, (ForexBoard.IFXTSymbol*)(*(long*)cp));
	}

	/// <summary>
	/// Releases whatever target currently holds before overwriting it, so target must be zero or
	/// hold a live interface; the new pointer is stored as given, with no add-ref in this method.
	/// </summary>
	internal static unsafe void AssignSymbolInterface(ComPointer* target, ForexBoard.IFXTSymbol* pInterface)
	{
		Module1.ReleaseComPointer(target);
		*(long*)target = (long)pInterface;
	}

	/// <summary>
	/// The allocator is not read; ConstructSymbolInfoValue builds the copy in place at _Ptr.
	/// </summary>
	internal static unsafe void ConstructSymbolInfoAt(std.SymbolInfoAllocator* allocator, ForexBoard.CFXTSymbolList.TSymbolInfo* _Ptr, ForexBoard.CFXTSymbolList.TSymbolInfo* _Val)
	{
		Module1.ConstructSymbolInfoValue(_Ptr, _Val);
	}

	/// <summary>
	/// Destroys the element without freeing its memory, because ReleaseSymbolInfo calls
	/// FreeSymbolInfo with flags 0.
	/// </summary>
	internal static unsafe void DestroySymbolInfoNode(std.SymbolInfoAllocator* allocator, ForexBoard.CFXTSymbolList.TSymbolInfo* _Ptr)
	{
		Module1.ReleaseSymbolInfo(_Ptr);
	}

	internal static unsafe void ConstructStoredDataAt(std.StoredDataVector* allocator, ForexBoard.CFXTSymbolList.StoredData* _Ptr, ForexBoard.CFXTSymbolList.StoredData* _Val)
	{
		Module1.ConstructStoredDataValue(_Ptr, _Val);
	}

	/// <summary>
	/// Forwards to ReleaseStoredData, which has no body, so destroying a stored-data element runs
	/// no teardown step.
	/// </summary>
	internal static unsafe void DestroyStoredDataNode(std.StoredDataVector* allocator, ForexBoard.CFXTSymbolList.StoredData* _Ptr)
	{
		Module1.ReleaseStoredData(_Ptr);
	}

	/// <summary>
	/// Negation of IsEqual on the two cursors.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNotEqual(std.SymbolInfoForeachRange.Cursor* left, std.SymbolInfoForeachRange.Cursor* _Right)
	{
		return !Module1.IsEqual(left, _Right);
	}

	/// <summary>
	/// Returns the value view of the string-map iterator through StringIteratorToValue.
	/// </summary>
	internal static unsafe std.StringValue* GetIteratorBase(std.StringMap.iterator* iterator)
	{
		return Module1.StringIteratorToValue(iterator);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNotEqualRange(std.SymbolInfoForeachRange.RangeCursor* left, std.SymbolInfoForeachRange.RangeCursor* _Right)
	{
		return !Module1.IsEqualRange(left, _Right);
	}

	/// <summary>
	/// Returns value unchanged; the int argument is never read.
	/// </summary>
	internal static unsafe std.ForeachNc* PassThroughNc(std.ForeachNc* value, int unused)
	{
		return value;
	}

	/// <summary>
	/// Writes the pointer into the holder's first 8 bytes and returns the holder; LoadNcPtr reads
	/// the same slot back. The Nm, Mp and No holders below use the same store and load pattern.
	/// </summary>
	internal static unsafe boost.detail.NcPointerHolder* StoreNcPtr(boost.detail.NcPointerHolder* holder, std.ForeachNc* value)
	{
		*(long*)holder = (long)value;
		return holder;
	}

	internal static unsafe std.ForeachNc* LoadNcPtr(boost.detail.NcPointerHolder* holder)
	{
		return (std.ForeachNc*)(*(long*)holder);
	}

	internal static unsafe std.ForeachNm* PassThroughNm(std.ForeachNm* value, int unused)
	{
		return value;
	}

	internal static unsafe boost.detail.NmPointerHolder* StoreNmPtr(boost.detail.NmPointerHolder* holder, std.ForeachNm* value)
	{
		*(long*)holder = (long)value;
		return holder;
	}

	internal static unsafe std.ForeachNm* LoadNmPtr(boost.detail.NmPointerHolder* holder)
	{
		return (std.ForeachNm*)(*(long*)holder);
	}

	internal static unsafe std.SymbolInfoForeachRange* PassThroughMp(std.SymbolInfoForeachRange* value, int unused)
	{
		return value;
	}

	internal static unsafe boost.detail.MpPointerHolder* StoreMpPtr(boost.detail.MpPointerHolder* holder, std.SymbolInfoForeachRange* value)
	{
		*(long*)holder = (long)value;
		return holder;
	}

	internal static unsafe std.SymbolInfoForeachRange* LoadMpPtr(boost.detail.MpPointerHolder* holder)
	{
		return (std.SymbolInfoForeachRange*)(*(long*)holder);
	}

	internal static unsafe std.ForeachNo* PassThroughNo(std.ForeachNo* value, int unused)
	{
		return value;
	}

	internal static unsafe boost.detail.NoPointerHolder* StoreNoPtr(boost.detail.NoPointerHolder* holder, std.ForeachNo* value)
	{
		*(long*)holder = (long)value;
		return holder;
	}

	internal static unsafe std.ForeachNo* LoadNoPtr(boost.detail.NoPointerHolder* holder)
	{
		return (std.ForeachNo*)(*(long*)holder);
	}

	/// <summary>
	/// Destruction walks down a chain of views, from list storage to storage base to node list to
	/// container base, each step only a pointer cast, so all four views start at the same address.
	/// </summary>
	internal static unsafe void DestroySmNode(std.ListStorage* storage)
	{
		Module1.DestroySnNode((std.ListStorageBase*)storage);
	}

	internal static unsafe void DestroySnNode(std.ListStorageBase* storage)
	{
		Module1.DestroySfNode((std.NodeList*)storage);
	}

	internal static unsafe void DestroySfNode(std.NodeList* list)
	{
		Module1.DestroyContainerBase((std.ContainerBase*)list);
	}

	internal static unsafe std.IntAllocator* PassThroughSl(std.IntAllocator* allocator)
	{
		return allocator;
	}

	internal static unsafe std.IntAllocator* PassThroughSl(std.IntAllocator* allocator, std.IntAllocator* other)
	{
		return allocator;
	}

	/// <summary>
	/// Frees the block with delete; count is not read, so a block from AllocateNodes is released
	/// whole whatever its size.
	/// </summary>
	internal static unsafe void FreeNode(std.NodeAllocator* allocator, std.NodeList._Node* _Ptr, ulong count)
	{
		Module1.delete((void*)_Ptr);
	}

	/// <summary>
	/// Allocates _Count nodes through AllocateNodeArray with a null second argument; the allocator
	/// is not read.
	/// </summary>
	internal static unsafe std.NodeList._Node* AllocateNodes(std.NodeAllocator* allocator, ulong _Count)
	{
		return Module1.AllocateNodeArray(_Count, null);
	}

	internal static unsafe void ConstructNodePtrAt(std.NodePtrAllocator* allocator, std.NodeList._Node** _Ptr, std.NodeList._Node** _Val)
	{
		Module1.ConstructNodePointer(_Ptr, _Val);
	}

	internal static unsafe void DestroyNodePtrAt(std.NodePtrAllocator* allocator, std.NodeList._Node** _Ptr)
	{
		Module1.ReleaseNodePointer(_Ptr);
	}

	internal static unsafe void ConstructSymbolEntry(std.OdHolder* allocator, ForexBoard.SymbolInfo* _Ptr, ForexBoard.SymbolInfo* _Val)
	{
		Module1.ConstructSymbolInfoEntry(_Ptr, _Val);
	}

	/// <summary>
	/// Builds the iterator through the const-iterator constructor, so the mutable and const node
	/// iterator types share one layout.
	/// </summary>
	internal static unsafe std.ForeachNc.NodeIterator* ConstructNodeIterator(std.ForeachNc.NodeIterator* iterator, std.NodeList._Node* _Pnode, std.ForeachNc* _Plist)
	{
		Module1.ConstructNodeConstIterator((std.ForeachNc.NodeConstIterator*)iterator, _Pnode, _Plist);
		return iterator;
	}

	internal static unsafe void ConstructIntNode(std.IntAllocator* allocator, int* _Ptr, int* _Val)
	{
		Module1.ConstructInteger(_Ptr, _Val);
	}

	internal static unsafe void ReleaseNode(std.NodeAllocator* allocator, std.NodeList._Node* _Ptr)
	{
		Module1.ReleaseNodeListValue(_Ptr);
	}

	/// <summary>
	/// Returns a fixed maximum element count; the ternary would fall back to 1 only if the constant
	/// were zero, so the result is never zero.
	/// </summary>
	internal static unsafe ulong MaxElementCountOd(std.OdHolder* allocator)
	{
		ulong count = 461168601842738790uL;
		return 0uL < count ? count : 1uL;
	}

	/// <summary>
	/// Resets through the base view, which in turn clears the auxiliary iterator base; the same
	/// pointer is returned.
	/// </summary>
	internal static unsafe std.IteratorRechecker* ResetIterator(std.IteratorRechecker* iterator)
	{
		Module1.ResetIteratorBase((std.IteratorRecheckerBase*)iterator);
		return iterator;
	}

	internal static unsafe std.IteratorRecheckerBase* ResetIteratorBase(std.IteratorRecheckerBase* iterator)
	{
		Module1.ClearIteratorBase((std._Iterator_base_aux*)iterator);
		return iterator;
	}

	/// <summary>
	/// Same pattern as MaxElementCountOd with a different fixed constant; the allocator is not
	/// read.
	/// </summary>
	internal static unsafe ulong MaxElementCountSl(std.IntAllocator* allocator)
	{
		ulong count = 4611686018427387903uL;
		return 0uL < count ? count : 1uL;
	}

	/// <summary>
	/// Fills iterator with the container's begin position and returns it; the container is not
	/// changed.
	/// </summary>
	internal static unsafe std.ForeachNc.NodeConstIterator* InsertFront(std.ForeachNc.NodeConstIterator* iterator, std.ForeachNc* container)
	{
		Module1.GetNcBegin(container, iterator);
		return iterator;
	}

	/// <summary>
	/// Fills iterator with the container's end position and returns it; nothing is added to the
	/// container.
	/// </summary>
	internal static unsafe std.ForeachNc.NodeConstIterator* InsertBack(std.ForeachNc.NodeConstIterator* iterator, std.ForeachNc* container)
	{
		Module1.GetNcEnd(container, iterator);
		return iterator;
	}

	/// <summary>
	/// Writes the Nm container's begin position into the vector-typed iterator slot.
	/// </summary>
	internal static unsafe std.SymbolInfoVector* PrependNm(std.SymbolInfoVector* iterator, std.ForeachNm* container)
	{
		Module1.GetNmBegin(container, iterator);
		return iterator;
	}

	/// <summary>
	/// Writes the Nm container's end position into the iterator slot.
	/// </summary>
	internal static unsafe std.SymbolInfoVector* AppendNm(std.SymbolInfoVector* iterator, std.ForeachNm* container)
	{
		Module1.GetNmEnd(container, iterator);
		return iterator;
	}

	/// <summary>
	/// Writes the range's begin position into the cursor.
	/// </summary>
	internal static unsafe std.SymbolInfoForeachRange.Cursor* PrependMp(std.SymbolInfoForeachRange.Cursor* cursor, std.SymbolInfoForeachRange* container)
	{
		Module1.GetMpBegin(container, cursor);
		return cursor;
	}

	/// <summary>
	/// Writes the range's end position into the cursor.
	/// </summary>
	internal static unsafe std.SymbolInfoForeachRange.Cursor* AppendMp(std.SymbolInfoForeachRange.Cursor* cursor, std.SymbolInfoForeachRange* container)
	{
		Module1.GetMpEnd(container, cursor);
		return cursor;
	}

	internal static unsafe std.bidirectional_iterator_tag* PassBidirectionalTagFromMy(std.bidirectional_iterator_tag* tag, std.SymbolInfoMap.iterator* iterator)
	{
		return tag;
	}

	internal static unsafe std.bidirectional_iterator_tag* PassBidirectionalTagFromMz(std.bidirectional_iterator_tag* tag, std.SymbolInfoVectorRef.iterator* iterator)
	{
		return tag;
	}

	/// <summary>
	/// Unwraps the checked iterator to the raw element pointer; the tag only selects this overload.
	/// </summary>
	internal static unsafe ForexBoard.CFXTSymbolList.TSymbolInfo* GetSymbolInfoFromIterator(std.SymbolInfoVector* _It, std._Different_checked_iterator_base_type_tag tag)
	{
		return Module1.UnwrapSymbolIterator(_It);
	}

	/// <summary>
	/// Sorts with the position predicate; NullSymbolInfoPtr supplies a null pointer of the element
	/// type as SortSymbolInfoRange's last argument.
	/// </summary>
	internal static unsafe void SortSymbolInfos(ForexBoard.CFXTSymbolList.TSymbolInfo* _First, ForexBoard.CFXTSymbolList.TSymbolInfo* _Last, ForexBoard.CFXTSymbolList.lessPosition _Pred)
	{
		Module1.SortSymbolInfoRange(_First, _Last, _Pred, Module1.NullSymbolInfoPtr(_First));
	}

	/// <summary>
	/// CopyToRangeIterator takes the source first and the target second, the reverse of this
	/// method's parameters.
	/// </summary>
	internal static unsafe std.SymbolInfoForeachRange.RangeCursor* AssignRangeIterator(std.SymbolInfoForeachRange.RangeCursor* target, std.SymbolInfoForeachRange.Cursor* _It, std._Different_checked_iterator_base_type_tag tag)
	{
		Module1.CopyToRangeIterator(_It, target);
		return target;
	}

	/// <summary>
	/// Views the container as a string map and fills iterator with its begin position; nothing is
	/// inserted.
	/// </summary>
	internal static unsafe std.StringMap.iterator* InsertIteratorNode(std.StringMap.iterator* iterator, std.ForeachNo* container)
	{
		Module1.BeginStringMapIterator((std.StringMap*)container, iterator);
		return iterator;
	}

	/// <summary>
	/// Fills iterator with the string map's end position; nothing is removed.
	/// </summary>
	internal static unsafe std.StringMap.iterator* RemoveIteratorNode(std.StringMap.iterator* iterator, std.ForeachNo* container)
	{
		Module1.EndStringMapIterator((std.StringMap*)container, iterator);
		return iterator;
	}

	/// <summary>
	/// Dereferences the 8-byte slot as the element pointer; the tag is not read.
	/// </summary>
	internal static unsafe ForexBoard.CFXTSymbolList.TSymbolInfo* ReadSymbolInfoPtr(ForexBoard.CFXTSymbolList.TSymbolInfo** _It, std._Unchanged_checked_iterator_base_type_tag tag)
	{
		return (ForexBoard.CFXTSymbolList.TSymbolInfo*)(*(long*)_It);
	}

	internal static unsafe ForexBoard.CFXTSymbolList.StoredData* ReadStoredDataPtr(ForexBoard.CFXTSymbolList.StoredData** _It, std._Unchanged_checked_iterator_base_type_tag tag)
	{
		return (ForexBoard.CFXTSymbolList.StoredData*)(*(long*)_It);
	}

	/// <summary>
	/// Both tags are not read; MoveSymbolInfoRange moves the range from _First to _Last into _Dest,
	/// and its result is returned unchanged.
	/// </summary>
	internal static unsafe ForexBoard.CFXTSymbolList.TSymbolInfo* MoveSymbolInfos(ForexBoard.CFXTSymbolList.TSymbolInfo* _First, ForexBoard.CFXTSymbolList.TSymbolInfo* _Last, ForexBoard.CFXTSymbolList.TSymbolInfo* _Dest, std.SymbolInfoAllocator* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag rangeTag)
	{
		return Module1.MoveSymbolInfoRange(_First, _Last, _Dest, _Al);
	}

	internal static unsafe ForexBoard.CFXTSymbolList.StoredData* MoveStoredData(ForexBoard.CFXTSymbolList.StoredData* _First, ForexBoard.CFXTSymbolList.StoredData* _Last, ForexBoard.CFXTSymbolList.StoredData* _Dest, std.StoredDataVector* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag rangeTag)
	{
		return Module1.MoveStoredDataRange(_First, _Last, _Dest, _Al);
	}

	/// <summary>
	/// Runs a 16-byte placement construction at _Ptr and copies _Val into it only when PlacementNew
	/// returns a non-null place; otherwise nothing is written.
	/// </summary>
	internal static unsafe void ConstructSymbolInfoValue(ForexBoard.CFXTSymbolList.TSymbolInfo* _Ptr, ForexBoard.CFXTSymbolList.TSymbolInfo* _Val)
	{
		void* place = (void*)_Ptr;
		ForexBoard.CFXTSymbolList.TSymbolInfo* value = (ForexBoard.CFXTSymbolList.TSymbolInfo*)Module1.PlacementNew(16uL, place);
		if (value != null)
		{
			Module1.CopySymbolInfo(value, _Val);
		}
	}

	/// <summary>
	/// Flags 0 means destroy only: FreeSymbolInfo skips delete and leaves the memory to its owner.
	/// </summary>
	internal static unsafe void ReleaseSymbolInfo(ForexBoard.CFXTSymbolList.TSymbolInfo* _Ptr)
	{
		Module1.FreeSymbolInfo(_Ptr, 0u);
	}

	internal static unsafe void ReleaseStoredData(ForexBoard.CFXTSymbolList.StoredData* _Ptr)
	{
	}

	internal static unsafe std.NodePtrAllocator* PassThroughSq(std.NodePtrAllocator* allocator, std.IntAllocator* other)
	{
		return allocator;
	}

	/// <summary>
	/// Places an 8-byte slot at _Ptr and copies the node pointer that _Val points to, not _Val
	/// itself.
	/// </summary>
	internal static unsafe void ConstructNodePointer(std.NodeList._Node** _Ptr, std.NodeList._Node** _Val)
	{
		void* place = (void*)_Ptr;
		std.NodeList._Node** value = (std.NodeList._Node**)Module1.PlacementNew(8uL, place);
		if (value != null)
		{
			*(long*)value = *(long*)_Val;
		}
	}

	internal static unsafe void ReleaseNodePointer(std.NodeList._Node** _Ptr)
	{
	}

	/// <summary>
	/// A 40-byte placement followed by CopySymbolInfoEntry; the copy is skipped when the place is
	/// null.
	/// </summary>
	internal static unsafe void ConstructSymbolInfoEntry(ForexBoard.SymbolInfo* _Ptr, ForexBoard.SymbolInfo* _Val)
	{
		void* place = (void*)_Ptr;
		ForexBoard.SymbolInfo* value = (ForexBoard.SymbolInfo*)Module1.PlacementNew(40uL, place);
		if (value != null)
		{
			Module1.CopySymbolInfoEntry(value, _Val);
		}
	}

	internal static unsafe std.NodeAllocator* PassThroughSp(std.NodeAllocator* allocator, std.IntAllocator* other)
	{
		return allocator;
	}

	/// <summary>
	/// Example: with *_Val equal to 7, the 4-byte place at _Ptr ends up holding 7.
	/// </summary>
	internal static unsafe void ConstructInteger(int* _Ptr, int* _Val)
	{
		void* place = (void*)_Ptr;
		int* value = (int*)Module1.PlacementNew(4uL, place);
		if (value != null)
		{
			*value = *_Val;
		}
	}

	internal static unsafe void ReleaseNodeListValue(std.NodeList._Node* _Ptr)
	{
	}

	internal static unsafe std.AuxAllocator* PassThroughEkValue(std.AuxAllocator* allocator, std.IntAllocator* other)
	{
		return allocator;
	}

	/// <summary>
	/// Always destroys the contents; bit 0 of flags also frees the memory with delete. Example:
	/// flags 1 destroys and deletes, flags 0 or 2 destroy only. The same pointer is returned either
	/// way, and it no longer points to valid memory once deleted.
	/// </summary>
	internal static unsafe void* FreeSymbolInfo(ForexBoard.CFXTSymbolList.TSymbolInfo* symbolInfo, uint flags)
	{
		Module1.DestroySymbolInfo(symbolInfo);
		if ((flags & 1u) != 0u)
		{
			Module1.delete((void*)symbolInfo);
		}
		return (void*)symbolInfo;
	}

	/// <summary>
	/// Advances the iterator one position in place through the const-iterator increment and returns
	/// it.
	/// </summary>
	internal static unsafe std.SymbolInfoMap.iterator* NormalizeMyIterator(std.SymbolInfoMap.iterator* iterator)
	{
		Module1.IncrementMapConstIterator((std.SymbolInfoMap.const_iterator*)iterator);
		return iterator;
	}

	/// <summary>
	/// Advances the list iterator one position in place through the const-iterator increment.
	/// </summary>
	internal static unsafe std.SymbolInfoVectorRef.iterator* NormalizeMzIterator(std.SymbolInfoVectorRef.iterator* iterator)
	{
		Module1.IncrementListConstIterator((std.SymbolInfoVectorRef.const_iterator*)iterator);
		return iterator;
	}

	/// <summary>
	/// Loading runs Load, Deserialize, Read, ReadFromArchive, Record and Items, each a direct
	/// forward; the save side mirrors this chain.
	/// </summary>
	internal static unsafe void LoadNm(std.ForeachNm* _obj, mcstg_helpers.CMCStgLoadArhive* _arch)
	{
		Module1.DeserializeNm(_obj, _arch);
	}

	internal static unsafe void SaveNm(std.ForeachNm* _obj, mcstg_helpers.CMCStgSaveArhive* _arch)
	{
		Module1.SerializeNm(_obj, _arch);
	}

	internal static unsafe void LoadNo(std.ForeachNo* _obj, mcstg_helpers.CMCStgLoadArhive* _arch)
	{
		Module1.DeserializeNo(_obj, _arch);
	}

	/// <summary>
	/// The set is loaded through the No chain by a cast, so its archive format is the same as
	/// ForeachNo's.
	/// </summary>
	internal static unsafe void LoadSg(std.StoredSymbolSet* _obj, mcstg_helpers.CMCStgLoadArhive* _arch)
	{
		Module1.DeserializeSg(_obj, _arch);
	}

	internal static unsafe void SaveNo(std.ForeachNo* _obj, mcstg_helpers.CMCStgSaveArhive* _arch)
	{
		Module1.SerializeNo(_obj, _arch);
	}

	internal static unsafe void SaveSg(std.StoredSymbolSet* _obj, mcstg_helpers.CMCStgSaveArhive* _arch)
	{
		Module1.SerializeSg(_obj, _arch);
	}

	internal static unsafe void DeserializeNm(std.ForeachNm* _obj, mcstg_helpers.CMCStgLoadArhive* _arch)
	{
		Module1.ReadNm(_arch, _obj);
	}

	internal static unsafe void SerializeNm(std.ForeachNm* _obj, mcstg_helpers.CMCStgSaveArhive* _arch)
	{
		Module1.WriteNm(_arch, _obj);
	}

	internal static unsafe void DeserializeNo(std.ForeachNo* _obj, mcstg_helpers.CMCStgLoadArhive* _arch)
	{
		Module1.ReadNo(_arch, _obj);
	}

	internal static unsafe void DeserializeSg(std.StoredSymbolSet* _obj, mcstg_helpers.CMCStgLoadArhive* _arch)
	{
		// The cast to ForeachNo means the set and ForeachNo must share a layout for ReadNo to fill
		// it correctly.
		Module1.ReadNo(_arch, (std.ForeachNo*)_obj);
	}

	internal static unsafe void SerializeNo(std.ForeachNo* _obj, mcstg_helpers.CMCStgSaveArhive* _arch)
	{
		Module1.WriteNo(_arch, _obj);
	}

	internal static unsafe void SerializeSg(std.StoredSymbolSet* _obj, mcstg_helpers.CMCStgSaveArhive* _arch)
	{
		// Saves the set with the same writer as ForeachNo, so loading and saving stay symmetric.
		Module1.WriteNo(_arch, (std.ForeachNo*)_obj);
	}

	internal static unsafe void SwapSymbolInfo(ForexBoard.CFXTSymbolList.TSymbolInfo* _Left, ForexBoard.CFXTSymbolList.TSymbolInfo* _Right)
	{
		Module1.SwapSymbolInfoValues(_Left, _Right);
	}

	/// <summary>
	/// Returns null whatever the argument.
	/// </summary>
	internal static unsafe long* NullLongPtr(ForexBoard.CFXTSymbolList.TSymbolInfo* symbolInfo)
	{
		return null;
	}

	/// <summary>
	/// Returns null of the element type; SortSymbolInfos passes it as a type-carrying argument.
	/// </summary>
	internal static unsafe ForexBoard.CFXTSymbolList.TSymbolInfo* NullSymbolInfoPtr(ForexBoard.CFXTSymbolList.TSymbolInfo* symbolInfo)
	{
		return null;
	}

	/// <summary>
	/// Converts the checked cursor to the unchecked form through InitRangeIterator with a
	/// different-base tag.
	/// </summary>
	internal static unsafe std.SymbolInfoForeachRange.UncheckedCursor* MakeRangeIterator(std.SymbolInfoForeachRange.UncheckedCursor* target, std.SymbolInfoForeachRange.CheckedCursor* _It)
	{
		Module1.InitRangeIterator(target, _It, default(std._Different_checked_iterator_base_type_tag));
		return target;
	}

	internal static unsafe void AssignIterator(std.SymbolInfoForeachRange.CheckedCursor* _Dest, std.SymbolInfoForeachRange.UncheckedCursor* _Src)
	{
		Module1.AssignCheckedIterator(_Dest, _Src);
	}

	internal static unsafe std.bidirectional_iterator_tag* PassBidirectionalTagFromMw(std.bidirectional_iterator_tag* tag, std.StringMap.iterator* iterator)
	{
		return tag;
	}

	/// <summary>
	/// Fills _Count chars starting at _First with *_Val through FillCharRange; the allocator and
	/// tags are not read.
	/// </summary>
	internal static unsafe void FillChars(sbyte* _First, ulong _Count, sbyte* _Val, std.CharAllocator* allocator, std._Scalar_ptr_iterator_tag scalarTag, std._Range_checked_iterator_tag rangeTag)
	{
		Module1.FillCharRange(_First, _Count, _Val);
	}

	internal static unsafe void ReadNm(mcstg_helpers.CMCStgLoadArhive* _arch, std.ForeachNm* _obj)
	{
		Module1.ReadNmFromArchive(_arch, _obj);
	}

	internal static unsafe void WriteNm(mcstg_helpers.CMCStgSaveArhive* _arch, std.ForeachNm* _obj)
	{
		Module1.WriteNmToArchive(_arch, _obj);
	}

	internal static unsafe void ReadNo(mcstg_helpers.CMCStgLoadArhive* _arch, std.ForeachNo* _obj)
	{
		Module1.ReadNoFromArchive(_arch, _obj);
	}

	internal static unsafe void WriteNo(mcstg_helpers.CMCStgSaveArhive* _arch, std.ForeachNo* _obj)
	{
		Module1.WriteNoToArchive(_arch, _obj);
	}

	/// <summary>
	/// Reads the element at the cursor through the RangeCursor view.
	/// </summary>
	internal static unsafe ForexBoard.SymbolInfo* GetSymbolInfoFromRange(std.SymbolInfoForeachRange.UncheckedCursor* cursor)
	{
		return Module1.GetRangeSymbolInfo((std.SymbolInfoForeachRange.RangeCursor*)cursor);
	}

	/// <summary>
	/// Steps the cursor forward in place and returns it.
	/// </summary>
	internal static unsafe std.SymbolInfoForeachRange.UncheckedCursor* AdvanceIterator(std.SymbolInfoForeachRange.UncheckedCursor* cursor)
	{
		Module1.AdvanceRange((std.SymbolInfoForeachRange.RangeCursor*)cursor);
		return cursor;
	}

	internal static unsafe std.SymbolInfoForeachRange.UncheckedCursor* InitRangeIterator(std.SymbolInfoForeachRange.UncheckedCursor* target, std.SymbolInfoForeachRange.CheckedCursor* _It, std._Different_checked_iterator_base_type_tag tag)
	{
		// CopyCheckedIterator takes the source first and the target second.
		Module1.CopyCheckedIterator(_It, target);
		return target;
	}

	internal static unsafe void ReadNmFromArchive(mcstg_helpers.CMCStgLoadArhive* _arh, std.ForeachNm* _obj)
	{
		Module1.ReadNmRecord(_arh, _obj);
	}

	internal static unsafe void WriteNmToArchive(mcstg_helpers.CMCStgSaveArhive* _arh, std.ForeachNm* _obj)
	{
		Module1.WriteNmRecord(_arh, _obj);
	}

	internal static unsafe void ReadNoFromArchive(mcstg_helpers.CMCStgLoadArhive* _arh, std.ForeachNo* _obj)
	{
		Module1.ReadNoRecord(_arh, _obj);
	}

	internal static unsafe void WriteNoToArchive(mcstg_helpers.CMCStgSaveArhive* _arh, std.ForeachNo* _obj)
	{
		Module1.WriteNoRecord(_arh, _obj);
	}

	/// <summary>
	/// Reads the list interface pointer from the slot with no null check, unlike GetPersistOrThrow.
	/// </summary>
	internal static unsafe ForexBoard.IFXTSymbolList* GetSymbolListInterfaceUnchecked(SymbolListPointer* pointer)
	{
		return (ForexBoard.IFXTSymbolList*)(*(long*)pointer);
	}

	internal static unsafe void ReadNmRecord(mcstg_helpers.CMCStgLoadArhive* _arh, std.ForeachNm* _obj)
	{
		Module1.ReadNmItems(_arh, _obj);
	}

	internal static unsafe void WriteNmRecord(mcstg_helpers.CMCStgSaveArhive* _arh, std.ForeachNm* _obj)
	{
		Module1.WriteNmItems(_arh, _obj);
	}

	internal static unsafe void ReadNoRecord(mcstg_helpers.CMCStgLoadArhive* _arh, std.ForeachNo* _obj)
	{
		Module1.ReadNoItems(_arh, _obj);
	}

	internal static unsafe void WriteNoRecord(mcstg_helpers.CMCStgSaveArhive* _arh, std.ForeachNo* _obj)
	{
		Module1.WriteNoItems(_arh, _obj);
	}

	internal static unsafe std.SymbolInfoForeachRange.UncheckedCursor* ConstructRangeNode(std.SymbolInfoForeachRange.UncheckedCursor* cursor, std.SymbolInfoMapNodeBase._Node* _Pnode, std.SymbolInfoForeachRange* _Plist)
	{
		// Constructs the cursor at _Pnode inside _Plist through the RangeCursor view.
		Module1.ConstructRangeCursor((std.SymbolInfoForeachRange.RangeCursor*)cursor, _Pnode, _Plist);
		return cursor;
	}

	internal static unsafe std.random_access_iterator_tag* PassRandomAccessTagFromChars(std.random_access_iterator_tag* tag, sbyte** iterator)
	{
		return tag;
	}

	/// <summary>
	/// Writes one unsigned property under _PropName and returns WriteUIntProperty's status; the
	/// property archive is reinterpreted as the save archive.
	/// </summary>
	internal static unsafe int SaveProperty(mcstg_helpers.serialization.PropertySaveArchive* archive, uint* _data, _bstr_t* _PropName)
	{
		return Module1.WriteUIntProperty((mcstg_helpers.CMCStgSaveArhive*)archive, _data, _PropName);
	}

	/// <summary>
	/// Reads one unsigned property into _data and returns ReadUIntProperty's status through the
	/// load-archive view.
	/// </summary>
	internal static unsafe int LoadProperty(mcstg_helpers.serialization.PropertyLoadArchive* archive, uint* _data, _bstr_t* _PropName)
	{
		return Module1.ReadUIntProperty((mcstg_helpers.CMCStgLoadArhive*)archive, _data, _PropName);
	}

	internal static unsafe sbyte* ReadCharPtr(sbyte** _It)
	{
		return Module1.ReadCharPtr(_It, default(std._Unchanged_checked_iterator_base_type_tag));
	}

	internal static unsafe void LoadSymbolInfo(ForexBoard.CFXTSymbolList.TSymbolInfo* _obj, mcstg_helpers.CMCStgLoadArhive* _arch)
	{
		Module1.DeserializeSymbolInfo(_obj, _arch);
	}

	internal static unsafe void SaveSymbolInfo(ForexBoard.CFXTSymbolList.TSymbolInfo* _obj, mcstg_helpers.CMCStgSaveArhive* _arch)
	{
		Module1.SerializeSymbolInfo(_obj, _arch);
	}

	internal static unsafe void DeserializeSymbolInfo(ForexBoard.CFXTSymbolList.TSymbolInfo* _obj, mcstg_helpers.CMCStgLoadArhive* _arch)
	{
		Module1.ReadSymbolInfoFields(_obj, _arch);
	}

	internal static unsafe void SerializeSymbolInfo(ForexBoard.CFXTSymbolList.TSymbolInfo* _obj, mcstg_helpers.CMCStgSaveArhive* _arch)
	{
		Module1.WriteSymbolInfoFields(_obj, _arch);
	}

	internal static unsafe sbyte* ReadCharPtr(sbyte** _It, std._Unchanged_checked_iterator_base_type_tag tag)
	{
		// Dereferences the 8-byte slot as a char pointer; the tag is not read.
		return (sbyte*)(*(long*)_It);
	}

	/// <summary>
	/// Copies the raw pointer and then adds a reference, so both slots hold a counted reference;
	/// target's earlier value is overwritten without being released here.
	/// </summary>
	internal static unsafe PersistPointer* AssignPersistPtr(PersistPointer* target, PersistPointer* cp)
	{
		*(long*)target = *(long*)cp;
		Module1.AddRefPersist(target);
		return target;
	}

	internal static unsafe ITS_MCStg.IMCPersist* GetPersistInterface(PersistPointer* persist)
	{
		return (ITS_MCStg.IMCPersist*)(*(long*)persist);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNotNullInterface(ComPointer* pointer, int @null)
	{
		// Negation of IsComPointerNull, with @null passed through as given.
		return !Module1.IsComPointerNull(pointer, @null);
	}

	internal static unsafe _GUID* NewPersistGuid()
	{
		return Module1.GetPersistGuid();
	}

	/// <summary>
	/// Releases the held interface, then stores pInterface as given, with no add-ref here.
	/// </summary>
	internal static unsafe void ReplacePersist(PersistPointer* persist, ITS_MCStg.IMCPersist* pInterface)
	{
		Module1.ReleasePersistInterface(persist);
		*(long*)persist = (long)pInterface;
	}

	/// <summary>
	/// Zeroes the slot first, so no earlier value remains if QueryPersist stores nothing. A
	/// negative HRESULT raises a COM error, except for one specific code that returns normally, so
	/// callers should check HasPersist afterwards.
	/// </summary>
	internal static unsafe PersistPointer* AttachPersist(PersistPointer* persist, IUnknown* p)
	{
		*(long*)persist = 0L;
		int hr = Module1.QueryPersist(persist, p);
		if (hr < 0 && hr != -2147467262)
		{
			Module1._com_issue_error(hr);
		}
		return persist;
	}

	internal static unsafe void ReleasePersist(PersistPointer* persist)
	{
		Module1.ReleasePersistInterface(persist);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasPersist(PersistPointer* persist)
	{
		// True when the slot holds any non-zero pointer.
		return *(long*)persist != 0L;
	}

	/// <summary>
	/// Raises a COM error with a fixed failure code when the slot is empty; otherwise it returns
	/// the stored pointer.
	/// </summary>
	internal static unsafe ITS_MCStg.IMCPersist* GetPersistOrThrow(PersistPointer* persist)
	{
		if (*(long*)persist == 0L)
		{
			Module1._com_issue_error(-2147467261);
		}
		return (ITS_MCStg.IMCPersist*)(*(long*)persist);
	}

	internal static unsafe ITS_MCStg.IMCStorage* GetStorageInterface(HandleSlot* slot)
	{
		return (ITS_MCStg.IMCStorage*)(*(long*)slot);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsGreaterThanBstr(_bstr_t* left, _bstr_t* str)
	{
		// Uses CompareBstr ordering, where null and empty strings compare equal.
		return Module1.CompareBstr(left, str) > 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLessThanBstr(_bstr_t* left, _bstr_t* str)
	{
		return Module1.CompareBstr(left, str) < 0;
	}

	/// <summary>
	/// Clears the flag byte to 0 and returns false, so the call can sit in an expression that needs
	/// both effects.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ResetBoolFlag(bool* flag)
	{
		*(sbyte*)flag = 0;
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReturnFalse(boost.foreach_detail_.auto_any_base* anyBase)
	{
		// Always false; anyBase is not read.
		return false;
	}

	internal static unsafe ATL.AtlObject* GetAtlPointer(ATL.AtlPointerHolder* holder)
	{
		return (ATL.AtlObject*)(*(long*)holder);
	}

	/// <summary>
	/// Identical data pointers, including both null, compare equal without reading any text. A null
	/// side equals an empty string on the other side and is less than or greater than a non-empty
	/// one. Only two distinct non-null pointers reach CompareBstrData. Example: a null left and a
	/// right of length 3 give -1.
	/// </summary>
	internal static unsafe int CompareBstr(_bstr_t* left, _bstr_t* str)
	{
		int result;
		if (*(long*)left == *(long*)str)
		{
			result = 0;
		}
		else if (*(long*)left == 0L)
		{
			// A null and a zero-length string compare equal, so an empty BSTR and no BSTR sort
			// together.
			if (Module1.BstrLength(str) == 0u)
			{
				result = 0;
			}
			else
			{
				result = -1;
			}
		}
		else if (*(long*)str == 0L)
		{
			if (Module1.BstrLength(left) == 0u)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
		}
		else
		{
			result = Module1.CompareBstrData((_bstr_t.Data_t*)(*(long*)left), (_bstr_t.Data_t*)(*(long*)str));
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEqualBstr(_bstr_t* left, _bstr_t* str)
	{
		return Module1.CompareBstr(left, str) == 0;
	}

	internal static unsafe sbyte** ConvertBstrToChars(_bstr_t* value)
	{
		// PrepareBstrData is called first with a null second argument; the result is one element
		// past the pointer BstrDataChars returns, reinterpreted as sbyte**.
		Module1.PrepareBstrData(value, null);
		return (sbyte**)(Module1.BstrDataChars((_bstr_t.Data_t*)(*(long*)value)) + 1);
	}

	internal static unsafe int AddUintChecked(uint uAugend, uint uAddend, uint* puResult)
	{
		int result;
		// An unsigned sum is smaller than an addend only when it wrapped. Example: 4294967295 + 1
		// wraps to 0, which is below 1, so -1 is returned and *puResult is left untouched;
		// otherwise the sum is stored and 0 is returned.
		if (uAugend + uAddend < uAddend)
		{
			result = -1;
		}
		else
		{
			*(int*)puResult = (int)(uAugend + uAddend);
			result = 0;
		}
		return result;
	}

	internal static unsafe int MultiplyUintChecked(uint uMultiplicand, uint uMultiplier, uint* puResult)
	{
		int result;
		// Multiplies in 64 bits so the product cannot wrap, then accepts it only if it fits in 32
		// bits. Example: 65536 * 65536 = 4294967296 is too large, so -1 is returned and *puResult
		// is not written; 65535 * 65537 = 4294967295 fits and gives 0.
		ulong product = (ulong)uMultiplicand * (ulong)uMultiplier;
		if (product <= 4294967295uL)
		{
			*puResult = (uint)product;
			result = 0;
		}
		else
		{
			result = -1;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCategoryRequired(ForexBoard.CDatabaseWrapper* database, int category)
	{
		// True only for categories 9 and 12; the database argument is not read.
		switch (category)
		{
		case 9:
		case 12:
			return true;
		}
		return false;
	}

	internal static unsafe void DisposeIfDisposable(ForexBoard.CDatabaseWrapper* database, object Obj)
	{
		// Null and objects that do not implement IDisposable are skipped; otherwise Dispose is
		// called once here.
		if (!object.ReferenceEquals(Obj, null))
		{
			IDisposable disposable = Obj as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
	}

	[DebuggerStepThrough]
	internal static unsafe GcRootHandle* AllocateGcHandle(GcRootHandle* handle)
	{
		// Allocates a normal GCHandle with no target and stores its IntPtr form in the native
		// slot; SetGcHandleTarget attaches the object later. Each allocation needs one matching
		// FreeGcHandle.
		IntPtr pointer = (IntPtr)GCHandle.Alloc(null);
		*(long*)handle = (long)pointer.ToPointer();
		return handle;
	}

	[DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(GcRootHandle* handle)
	{
		// Rebuilds the GCHandle from the slot, frees it and zeroes the slot, so afterwards the
		// slot reads as empty and must not be freed again.
		IntPtr pointer = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)pointer;
		gcHandle.Free();
		*(long*)handle = 0L;
	}

	[DebuggerStepThrough]
	internal static unsafe GcRootHandle* SetGcHandleTarget(GcRootHandle* handle, PowerLanguage.ISymbolsStorage t)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)pointer;
		// Replaces the handle's target with t; the handle keeps t reachable from native memory
		// until it is freed or given a new target.
		gcHandle.Target = t;
		return handle;
	}

	internal static unsafe PowerLanguage.ISymbolsStorage GetGcHandleTarget(GcRootHandle* handle)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)pointer;
		// Returns the current target cast to the storage interface; this is null if no target has
		// been set since allocation.
		return (PowerLanguage.ISymbolsStorage)gcHandle.Target;
	}
}
