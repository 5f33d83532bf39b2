/*
 * These helpers give raw-pointer access to native containers, COM interface holders and bound-call
 * objects that keep a single pointer at offset 0. Iterator wrappers view a mutable iterator as its
 * const counterpart and chain through the const helpers, returning the same address so calls can
 * be nested. Node and element helpers build values in place through PlacementNew and destroy them
 * with a flag that decides whether the storage is freed. The COM holders start at zero: Attach
 * releases the held pointer before storing the new one, Detach hands the pointer out and clears
 * the slot, and Destroy releases it. Other helpers convert BSTRs to managed strings, add and
 * multiply unsigned values with overflow detection, manage the reference-counted sessions sink,
 * and call a host member function through a bound host pointer.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// The mutable iterator is reinterpreted as the const iterator type and advanced by _Off in
	/// place. The caller's own pointer is returned, so the step can be chained.
	/// </summary>
	internal static unsafe std.vv* AdvanceRawSymbolInfoVectorIterator(std.vv* self, long _Off)
	{
		AdvanceRawSymbolInfoVectorConstIterator((std.vq*)self, _Off);
		std.vv* result = self;
		return result;
	}

	/// <summary>
	/// This steps the iterator in place through iky on its const view and returns the same address,
	/// like a prefix increment.
	/// </summary>
	internal static unsafe std.vs.iterator* inb(std.vs.iterator* self)
	{
		iky((std.vs.const_iterator*)self);
		std.vs.iterator* result = self;
		return result;
	}

	/// <summary>
	/// Inequality is the negation of ihq, so both operators always agree on any pair of iterators.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool inc(std.vs.const_iterator* self, std.vs.const_iterator* _Right)
	{
		bool result = !ihq(self, _Right);
		return result;
	}

	/// <summary>
	/// This steps the iterator in place through ild on its const view and hands back self.
	/// </summary>
	internal static unsafe std.vu.iterator* inf(std.vu.iterator* self)
	{
		ild((std.vu.const_iterator*)self);
		std.vu.iterator* result = self;
		return result;
	}

	/// <summary>
	/// This returns the negation of ihu, so it is true exactly when ihu reports the iterators
	/// differ.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ing(std.vu.const_iterator* self, std.vu.const_iterator* _Right)
	{
		bool result = !ihu(self, _Right);
		return result;
	}

	/// <summary>
	/// yn is set up by treating it as yo, and inn in turn runs ConstructIteratorBaseAux on the same
	/// address.
	/// </summary>
	internal static unsafe std.yn* inm(std.yn* self)
	{
		inn((std.yo*)self);
		return self;
	}

	internal static unsafe std.yo* inn(std.yo* self)
	{
		ConstructIteratorBaseAux((std._Iterator_base_aux*)self);
		return self;
	}

	/// <summary>
	/// The value is 2^60 − 1. It is positive, so the first branch is always taken and the fallback
	/// of 1 is never returned.
	/// </summary>
	internal static unsafe ulong inr(std.wx* self)
	{
		ulong value = 1152921504606846975uL;
		ulong result;
		if (0uL < value)
		{
			result = value;
		}
		else
		{
			result = 1uL;
		}
		return result;
	}

	/// <summary>
	/// Only the count reaches AllocateExchangeMapNodeArray, with 0 as its second argument. self is
	/// not read.
	/// </summary>
	internal static unsafe std.wq._Node* AllocateExchangeMapNodes(std.xz* self, ulong _Count)
	{
		return AllocateExchangeMapNodeArray(_Count, 0L);
	}

	/// <summary>
	/// This goes through iqf to iqs with flags 0, so the node's value is destroyed but its memory
	/// is not freed.
	/// </summary>
	internal static unsafe void DestroyExchangeMapNode(std.xz* self, std.wq._Node* _Ptr)
	{
		iqf(_Ptr);
	}

	/// <summary>
	/// The pointer value held in *_Val is copied into the slot at _Ptr by iqg.
	/// </summary>
	internal static unsafe void ConstructExchangeMapNodePointer(std.ya* self, std.wq._Node** _Ptr, std.wq._Node** _Val)
	{
		iqg(_Ptr, _Val);
	}

	/// <summary>
	/// The value is 2^61 − 1 and positive, so this always returns it and never the fallback of 1.
	/// </summary>
	internal static unsafe ulong iny(std.xf* self)
	{
		ulong value = 2305843009213693951uL;
		ulong result;
		if (0uL < value)
		{
			result = value;
		}
		else
		{
			result = 1uL;
		}
		return result;
	}

	/// <summary>
	/// The count is forwarded to iqi with 0 as the second argument. The allocator object is not
	/// read.
	/// </summary>
	internal static unsafe std.wr._Node* inz(std.yc* self, ulong _Count)
	{
		return iqi(_Count, 0L);
	}

	/// <summary>
	/// This forwards to iqj, whose body is empty, so no work is done on a wr node here.
	/// </summary>
	internal static unsafe void ioa(std.yc* self, std.wr._Node* _Ptr)
	{
		iqj(_Ptr);
	}

	/// <summary>
	/// iqk copies the node pointer from _Val into the 8-byte slot at _Ptr.
	/// </summary>
	internal static unsafe void iob(std.yd* self, std.wr._Node** _Ptr, std.wr._Node** _Val)
	{
		iqk(_Ptr, _Val);
	}

	/// <summary>
	/// The value is 2^59 − 1 and positive, so the first branch always supplies the result.
	/// </summary>
	internal static unsafe ulong ioe(std.xo* self)
	{
		ulong value = 576460752303423487uL;
		ulong result;
		if (0uL < value)
		{
			result = value;
		}
		else
		{
			result = 1uL;
		}
		return result;
	}

	/// <summary>
	/// The count is forwarded to iqm with 0 as the second argument. self is not read.
	/// </summary>
	internal static unsafe std.ws._Node* iof(std.yf* self, ulong _Count)
	{
		return iqm(_Count, 0L);
	}

	/// <summary>
	/// This forwards to iqn, which has an empty body, so a ws node is left untouched.
	/// </summary>
	internal static unsafe void iog(std.yf* self, std.ws._Node* _Ptr)
	{
		iqn(_Ptr);
	}

	/// <summary>
	/// iqo copies the ws node pointer from _Val into the slot at _Ptr.
	/// </summary>
	internal static unsafe void ioh(std.yg* self, std.ws._Node** _Ptr, std.ws._Node** _Val)
	{
		iqo(_Ptr, _Val);
	}

	/// <summary>
	/// This returns the negation of AreEqualRawSymbolInfoVectorIterators, so the equality helper
	/// decides both cases.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNotEqualRawSymbolInfoVectorIterator(std.vq* self, std.vq* _Right)
	{
		bool result = !AreEqualRawSymbolInfoVectorIterators(self, _Right);
		return result;
	}

	/// <summary>
	/// The slot is zeroed before the query, so the holder starts empty. Any negative result other
	/// than -2147467262 is raised through _com_issue_error. That one code and any non-negative
	/// result return the holder without raising.
	/// </summary>
	internal static unsafe DispatchPtr* InitDispatchPtrFromSink(DispatchPtr* self, PowerLanguage.PLDataLoader.Native.details.sink* p)
	{
		*(long*)self = 0L;
		int num = QueryDispatchPtrFromSink(self, p);
		if (num < 0 && num != -2147467262)
		{
			_com_issue_error(num);
		}
		DispatchPtr* result = self;
		return result;
	}

	/// <summary>
	/// This returns true for any pair and reads neither argument.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ipd(std.wg* left, std.wg* right)
	{
		bool result = true;
		return result;
	}

	/// <summary>
	/// The two pointer slots are exchanged through a temporary. For example, if left holds A and
	/// right holds B, afterwards left holds B and right holds A. When both arguments are the same
	/// address, nothing is written.
	/// </summary>
	internal static unsafe void ipe(PowerLanguage.PLDataLoader.Native.raw_symbol_info** _Left, PowerLanguage.PLDataLoader.Native.raw_symbol_info** _Right)
	{
		if (_Left != _Right)
		{
			PowerLanguage.PLDataLoader.Native.raw_symbol_info* ptr = (PowerLanguage.PLDataLoader.Native.raw_symbol_info*)(*(long*)_Left);
			*(long*)_Left = *(long*)_Right;
			*(long*)_Right = (long)ptr;
		}
	}

	/// <summary>
	/// This returns true for every pair of arguments without reading them.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ipf(std.wx* left, std.wx* right)
	{
		bool result = true;
		return result;
	}

	/// <summary>
	/// This delegates to irn, whose body is empty, so the two objects are left as they are.
	/// </summary>
	internal static unsafe void ipg(std.sx* _Left, std.sx* _Right)
	{
		irn(_Left, _Right);
	}

	/// <summary>
	/// The two node pointers are exchanged through a temporary. The write is skipped when both
	/// addresses are equal.
	/// </summary>
	internal static unsafe void iph(std.wq._Node** _Left, std.wq._Node** _Right)
	{
		if (_Left != _Right)
		{
			std.wq._Node* ptr = (std.wq._Node*)(*(long*)_Left);
			*(long*)_Left = *(long*)_Right;
			*(long*)_Right = (long)ptr;
		}
	}

	/// <summary>
	/// Two 64-bit values are exchanged through long casts, which keep the exact bit pattern. For
	/// example, 5 and 2^63 trade places unchanged.
	/// </summary>
	internal static unsafe void ipi(ulong* _Left, ulong* _Right)
	{
		if (_Left != _Right)
		{
			ulong num = (ulong)(*(long*)_Left);
			*(long*)_Left = *(long*)_Right;
			*(long*)_Right = (long)num;
		}
	}

	/// <summary>
	/// This returns true for any pair and reads neither argument.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ipj(std.xf* left, std.xf* right)
	{
		bool result = true;
		return result;
	}

	/// <summary>
	/// The wr node pointers are swapped through a temporary. Identical addresses are left
	/// untouched.
	/// </summary>
	internal static unsafe void ipk(std.wr._Node** _Left, std.wr._Node** _Right)
	{
		if (_Left != _Right)
		{
			std.wr._Node* ptr = (std.wr._Node*)(*(long*)_Left);
			*(long*)_Left = *(long*)_Right;
			*(long*)_Right = (long)ptr;
		}
	}

	/// <summary>
	/// This returns true unconditionally. Neither argument is examined.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ipl(std.xo* left, std.xo* right)
	{
		bool result = true;
		return result;
	}

	/// <summary>
	/// The ws node pointers are swapped through a temporary. The swap is skipped when both
	/// addresses match.
	/// </summary>
	internal static unsafe void ipm(std.ws._Node** _Left, std.ws._Node** _Right)
	{
		if (_Left != _Right)
		{
			std.ws._Node* ptr = (std.ws._Node*)(*(long*)_Left);
			*(long*)_Left = *(long*)_Right;
			*(long*)_Right = (long)ptr;
		}
	}

	/// <summary>
	/// This converting constructor copies nothing from other and returns self unchanged.
	/// </summary>
	internal static unsafe std.gz* ipv(std.gz* self, std.wg* other)
	{
		return self;
	}

	internal static unsafe void ipx(std.wq._Node** _Ptr)
	{
	}

	internal static unsafe void ipy(std.wr._Node** _Ptr)
	{
	}

	internal static unsafe void ipz(std.ws._Node** _Ptr)
	{
	}

	/// <summary>
	/// This returns self and ignores other, so the conversion carries no state.
	/// </summary>
	internal static unsafe std.ya* iqa(std.ya* self, std.wx* other)
	{
		return self;
	}

	/// <summary>
	/// This returns self. other is not read.
	/// </summary>
	internal static unsafe std.yd* iqb(std.yd* self, std.xf* other)
	{
		return self;
	}

	/// <summary>
	/// This returns self without reading other.
	/// </summary>
	internal static unsafe std.yg* iqc(std.yg* self, std.xo* other)
	{
		return self;
	}

	/// <summary>
	/// This returns self and does not look at other.
	/// </summary>
	internal static unsafe std.xz* iqd(std.xz* self, std.wx* other)
	{
		return self;
	}

	/// <summary>
	/// Passing 0 as the flags means iqs runs the value destructor but does not call delete.
	/// </summary>
	internal static unsafe void iqf(std.wq._Node* _Ptr)
	{
		iqs(_Ptr, 0u);
	}

	internal static unsafe void iqg(std.wq._Node** _Ptr, std.wq._Node** _Val)
	{
		void* ptr = (void*)_Ptr;
		// This stores a copy of the node pointer *_Val into the 8 bytes at _Ptr, using placement
		// construction. Nothing is written if PlacementNew yields null.
		std.wq._Node** ptr2 = (std.wq._Node**)Module1.PlacementNew(8uL, ptr);
		std.wq._Node** result;
		if (ptr2 != null)
		{
			*(long*)ptr2 = *(long*)_Val;
			result = ptr2;
		}
		else
		{
			result = null;
		}
	}

	/// <summary>
	/// This returns self and does not read other.
	/// </summary>
	internal static unsafe std.yc* iqh(std.yc* self, std.xf* other)
	{
		return self;
	}

	internal static unsafe void iqj(std.wr._Node* _Ptr)
	{
	}

	/// <summary>
	/// Placement construction of one 8-byte slot: the pointer stored in *_Val is copied into _Ptr
	/// unless PlacementNew yields null.
	/// </summary>
	internal static unsafe void iqk(std.wr._Node** _Ptr, std.wr._Node** _Val)
	{
		void* ptr = (void*)_Ptr;
		std.wr._Node** ptr2 = (std.wr._Node**)Module1.PlacementNew(8uL, ptr);
		std.wr._Node** result;
		if (ptr2 != null)
		{
			*(long*)ptr2 = *(long*)_Val;
			result = ptr2;
		}
		else
		{
			result = null;
		}
	}

	/// <summary>
	/// This returns self without reading other.
	/// </summary>
	internal static unsafe std.yf* iql(std.yf* self, std.xo* other)
	{
		return self;
	}

	internal static unsafe void iqn(std.ws._Node* _Ptr)
	{
	}

	/// <summary>
	/// Like iqk, this places a copy of the ws node pointer from _Val into the 8-byte slot at _Ptr.
	/// </summary>
	internal static unsafe void iqo(std.ws._Node** _Ptr, std.ws._Node** _Val)
	{
		void* ptr = (void*)_Ptr;
		std.ws._Node** ptr2 = (std.ws._Node**)Module1.PlacementNew(8uL, ptr);
		std.ws._Node** result;
		if (ptr2 != null)
		{
			*(long*)ptr2 = *(long*)_Val;
			result = ptr2;
		}
		else
		{
			result = null;
		}
	}

	/// <summary>
	/// This returns self unchanged and does not read other.
	/// </summary>
	internal static unsafe std.gz* iqp(std.gz* self, std.wx* other)
	{
		return self;
	}

	/// <summary>
	/// This returns self and ignores other.
	/// </summary>
	internal static unsafe std.gz* iqq(std.gz* self, std.xf* other)
	{
		return self;
	}

	/// <summary>
	/// This returns self and does not read other.
	/// </summary>
	internal static unsafe std.gz* iqr(std.gz* self, std.xo* other)
	{
		return self;
	}

	/// <summary>
	/// Bit 0 of flags decides whether the storage is freed after DestroyExchangeMapNodeValue. iqf passes 0, so nodes are
	/// only destructed and their memory stays with the caller.
	/// </summary>
	internal static unsafe void* iqs(std.wq._Node* self, uint flags)
	{
		// The value is destroyed first, while the node storage is still valid. When bit 0 is set,
		// the returned address no longer refers to live memory.
		DestroyExchangeMapNodeValue(self);
		if ((flags & 1u) != 0u)
		{
			delete(self);
		}
		void* result = self;
		return result;
	}

	/// <summary>
	/// This reads the element through the const-iterator view, so checks done by
	/// GetRawSymbolInfoVectorConstIteratorValue apply here too.
	/// </summary>
	internal static unsafe PowerLanguage.PLDataLoader.Native.raw_symbol_info* DereferenceRawSymbolInfoVectorIterator(std.vv* self)
	{
		return GetRawSymbolInfoVectorConstIteratorValue((std.vq*)self);
	}

	/// <summary>
	/// This steps by one through the const view and returns self for chaining.
	/// </summary>
	internal static unsafe std.vv* IncrementRawSymbolInfoVectorIterator(std.vv* self)
	{
		IncrementRawSymbolInfoVectorConstIterator((std.vq*)self);
		std.vv* result = self;
		return result;
	}

	/// <summary>
	/// This returns self unchanged.
	/// </summary>
	internal static unsafe ATL.mi* iqy(ATL.mi* self)
	{
		return self;
	}

	internal static unsafe void irn(std.sx* _Left, std.sx* _Right)
	{
	}

	/// <summary>
	/// This overload supplies an unchanged-base tag, which selects the overload that simply reads
	/// the pointer stored at _It.
	/// </summary>
	internal static unsafe PowerLanguage.PLDataLoader.Native.raw_symbol_info* UnwrapRawSymbolInfoPointer(PowerLanguage.PLDataLoader.Native.raw_symbol_info** _It)
	{
		std._Unchanged_checked_iterator_base_type_tag tag = default(std._Unchanged_checked_iterator_base_type_tag);
		return UnwrapRawSymbolInfoPointer(_It, tag);
	}

	/// <summary>
	/// self is returned as the category object. first and last are not read.
	/// </summary>
	internal static unsafe std.random_access_iterator_tag* irq(std.random_access_iterator_tag* self, PowerLanguage.PLDataLoader.Native.raw_symbol_info** first, PowerLanguage.PLDataLoader.Native.raw_symbol_info** last)
	{
		std.random_access_iterator_tag* result = self;
		return result;
	}

	/// <summary>
	/// This returns a default tag whatever range is given. first and last are not read.
	/// </summary>
	internal static unsafe std._Nonscalar_ptr_iterator_tag irr(PowerLanguage.PLDataLoader.Native.raw_symbol_info** first, PowerLanguage.PLDataLoader.Native.raw_symbol_info** last)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		std._Nonscalar_ptr_iterator_tag result = tag;
		return result;
	}

	/// <summary>
	/// This returns a default move tag. The iterator argument is not read.
	/// </summary>
	internal static unsafe std._Undefined_move_tag irx(PowerLanguage.PLDataLoader.Native.raw_symbol_info** iterator)
	{
		std._Undefined_move_tag tag = default(std._Undefined_move_tag);
		std._Undefined_move_tag result = tag;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsQmStoragePtrNotNull(QmStoragePtr* self, int @null)
	{
		return !IsQmStoragePtrNull(self, @null);
	}

	/// <summary>
	/// This copy-constructs a 96-byte raw_symbol_info at _Ptr from _Val, through
	/// PlaceRawSymbolInfoCopy. The allocator self is not read.
	/// </summary>
	internal static unsafe void ConstructRawSymbolInfo(std.wg* self, PowerLanguage.PLDataLoader.Native.raw_symbol_info* _Ptr, PowerLanguage.PLDataLoader.Native.raw_symbol_info* _Val)
	{
		PlaceRawSymbolInfoCopy(_Ptr, _Val);
	}

	/// <summary>
	/// This destroys the record in place without freeing it, since flags 0 is passed down.
	/// </summary>
	internal static unsafe void DestroyRawSymbolInfo(std.wg* self, PowerLanguage.PLDataLoader.Native.raw_symbol_info* _Ptr)
	{
		DestroyRawSymbolInfoInPlace(_Ptr);
	}

	/// <summary>
	/// This returns the interface identifier for the storage-notify interface, as given by
	/// GetUuidOfStorageNotify.
	/// </summary>
	internal static unsafe _GUID* GetStorageNotifyIid()
	{
		return GetUuidOfStorageNotify();
	}

	internal static unsafe void AttachStorageNotifyPtr(StorageNotifyPtr* self, ITS_qmStorage.IqmStorageNotify* pInterface)
	{
		// ReleaseStorageNotifyPtr runs on the pointer currently held before it is overwritten. The new pointer is
		// stored as given, with no call made on it here.
		ReleaseStorageNotifyPtr(self);
		*(long*)self = (long)pInterface;
	}

	internal static unsafe _GUID* GetDispatchIid()
	{
		return GetUuidOfDispatch();
	}

	internal static unsafe void AttachDispatchPtr(DispatchPtr* self, IDispatch* pInterface)
	{
		// ReleaseDispatchPtr runs on the pointer currently held. The incoming IDispatch pointer is then stored
		// without further calls.
		ReleaseDispatchPtr(self);
		*(long*)self = (long)pInterface;
	}

	internal static unsafe _GUID* GetDictionaryIid()
	{
		return GetUuidOfDictionary();
	}

	internal static unsafe void AttachDictionaryPtr(DictionaryPtr* self, ITS_qmStorage.IqmDictionary* pInterface)
	{
		// ReleaseDictionaryPtr runs on the previous pointer before the new one replaces it.
		ReleaseDictionaryPtr(self);
		*(long*)self = (long)pInterface;
	}

	internal static unsafe _GUID* GetExpirationCalculatorIid()
	{
		return GetUuidOfExpirationCalculator();
	}

	internal static unsafe void AttachExpirationCalculatorPtr(ExpirationCalculatorPtr* self, ITS_qmStorage.IqmExpirationDateCalculator* pInterface)
	{
		// ReleaseExpirationCalculatorPtr runs on the previous pointer before the new one replaces it.
		ReleaseExpirationCalculatorPtr(self);
		*(long*)self = (long)pInterface;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsQmStoragePtrNull(QmStoragePtr* self, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		bool result = *(long*)self == 0L;
		return result;
	}

	internal static unsafe PowerLanguage.PLDataLoader.Native.raw_symbol_info* UnwrapRawSymbolInfoVectorIterator(std.vv* _It)
	{
		// The tag routes through itt to GetRawSymbolInfoVectorIteratorBase.
		std._Different_checked_iterator_base_type_tag tag = default(std._Different_checked_iterator_base_type_tag);
		return itt(_It, tag);
	}

	/// <summary>
	/// The pointer held in *_Src is read and handed as a 64-bit value to
	/// SetRawSymbolInfoVectorIteratorBase, so the iterator ends up pointing where _Src points.
	/// </summary>
	internal static unsafe void SetRawSymbolInfoVectorIteratorPointer(std.vv* _Dest, PowerLanguage.PLDataLoader.Native.raw_symbol_info** _Src)
	{
		SetRawSymbolInfoVectorIteratorBase(_Dest, *(long*)_Src);
	}

	internal static unsafe PowerLanguage.PLDataLoader.Native.raw_symbol_info* UnwrapRawSymbolInfoVectorConstIterator(std.vq* _It)
	{
		// The tag routes through itu to GetRawSymbolInfoVectorConstIteratorBase.
		std._Different_checked_iterator_base_type_tag tag = default(std._Different_checked_iterator_base_type_tag);
		return itu(_It, tag);
	}

	/// <summary>
	/// This returns a default tag. Neither self nor iterator is read.
	/// </summary>
	internal static unsafe std._Nonscalar_ptr_iterator_tag itj(std.vq* self, PowerLanguage.PLDataLoader.Native.raw_symbol_info** iterator)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		std._Nonscalar_ptr_iterator_tag result = tag;
		return result;
	}

	/// <summary>
	/// This reads the pointer stored at _It and returns it. The tag only chooses this overload.
	/// </summary>
	internal static unsafe PowerLanguage.PLDataLoader.Native.raw_symbol_info* UnwrapRawSymbolInfoPointer(PowerLanguage.PLDataLoader.Native.raw_symbol_info** _It, std._Unchanged_checked_iterator_base_type_tag tag)
	{
		return (PowerLanguage.PLDataLoader.Native.raw_symbol_info*)(*(long*)_It);
	}

	/// <summary>
	/// Neither tag is read. The range [_First, _Last) is copy-constructed into raw storage at _Dest
	/// using _Al, and the end pointer from UninitializedCopyRawSymbolInfos is returned.
	/// </summary>
	internal static unsafe PowerLanguage.PLDataLoader.Native.raw_symbol_info* MoveRawSymbolInfoRange(PowerLanguage.PLDataLoader.Native.raw_symbol_info* _First, PowerLanguage.PLDataLoader.Native.raw_symbol_info* _Last, PowerLanguage.PLDataLoader.Native.raw_symbol_info* _Dest, std.wg* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag rangeTag)
	{
		return UninitializedCopyRawSymbolInfos(_First, _Last, _Dest, _Al);
	}

	internal static unsafe void PlaceRawSymbolInfoCopy(PowerLanguage.PLDataLoader.Native.raw_symbol_info* _Ptr, PowerLanguage.PLDataLoader.Native.raw_symbol_info* _Val)
	{
		void* ptr = (void*)_Ptr;
		// This constructs a raw_symbol_info in place at _Ptr, using CopyRawSymbolInfo to copy from _Val. A null
		// from PlacementNew skips construction.
		PowerLanguage.PLDataLoader.Native.raw_symbol_info* ptr2 = (PowerLanguage.PLDataLoader.Native.raw_symbol_info*)Module1.PlacementNew(96uL, ptr);
		PowerLanguage.PLDataLoader.Native.raw_symbol_info* result;
		if (ptr2 != null)
		{
			result = CopyRawSymbolInfo(ptr2, _Val);
		}
		else
		{
			result = null;
		}
	}

	/// <summary>
	/// Flags 0 means FreeRawSymbolInfoStrings runs but the record's memory stays allocated.
	/// </summary>
	internal static unsafe void DestroyRawSymbolInfoInPlace(PowerLanguage.PLDataLoader.Native.raw_symbol_info* _Ptr)
	{
		DestroyRawSymbolInfoAndMaybeFree(_Ptr, 0u);
	}

	/// <summary>
	/// Bit 0 of flags frees the record after FreeRawSymbolInfoStrings. DestroyRawSymbolInfoInPlace passes 0, so the record is destructed in
	/// place and not freed.
	/// </summary>
	internal static unsafe void* DestroyRawSymbolInfoAndMaybeFree(PowerLanguage.PLDataLoader.Native.raw_symbol_info* self, uint flags)
	{
		// The strings are released before any delete, so their memory is handed back while the
		// record is still valid.
		FreeRawSymbolInfoStrings(self);
		if ((flags & 1u) != 0u)
		{
			delete(self);
		}
		void* result = self;
		return result;
	}

	/// <summary>
	/// The tag only selects this overload. The base pointer comes from
	/// GetRawSymbolInfoVectorIteratorBase.
	/// </summary>
	internal static unsafe PowerLanguage.PLDataLoader.Native.raw_symbol_info* itt(std.vv* _It, std._Different_checked_iterator_base_type_tag tag)
	{
		return GetRawSymbolInfoVectorIteratorBase(_It);
	}

	internal static unsafe PowerLanguage.PLDataLoader.Native.raw_symbol_info* itu(std.vq* _It, std._Different_checked_iterator_base_type_tag tag)
	{
		return GetRawSymbolInfoVectorConstIteratorBase(_It);
	}

	/// <summary>
	/// This exchanges two aux container pointers through a temporary. Equal addresses are skipped.
	/// </summary>
	internal static unsafe void ity(std._Aux_cont** _Left, std._Aux_cont** _Right)
	{
		if (_Left != _Right)
		{
			std._Aux_cont* ptr = (std._Aux_cont*)(*(long*)_Left);
			*(long*)_Left = *(long*)_Right;
			*(long*)_Right = (long)ptr;
		}
	}

	/// <summary>
	/// First the aux pointers held at offset 0 of each container are exchanged.
	/// </summary>
	internal static unsafe void iua(std._Container_base_aux* self, std._Container_base_aux* _Right)
	{
		ity((std._Aux_cont**)self, (std._Aux_cont**)_Right);
		// SwapAuxContainerOwners receives the values after the exchange, so it sees each side's new aux pointer.
		SwapAuxContainerOwners(*(long*)self, *(long*)_Right);
	}

	/// <summary>
	/// lstrlenW counts UTF-16 code units up to the terminating null, which is not included. For
	/// example, "abc" gives 3.
	/// </summary>
	internal static unsafe int ocslen(char* x)
	{
		return lstrlenW(x);
	}

	/// <summary>
	/// This always returns 3.
	/// </summary>
	internal static uint iuf()
	{
		return 3u;
	}

	/// <summary>
	/// The head pointer of the buffer manager is zeroed, so it starts with no blocks.
	/// </summary>
	internal static unsafe ATL._ATL_SAFE_ALLOCA_IMPL.pm* InitSafeAllocBufferManager(ATL._ATL_SAFE_ALLOCA_IMPL.pm* self)
	{
		*(long*)self = 0L;
		return self;
	}

	/// <summary>
	/// The memory is handed back to the C runtime's free, so p must have come from the matching
	/// runtime allocator.
	/// </summary>
	internal static unsafe void FreeWithCrt(void* p)
	{
		free(p);
	}

	/// <summary>
	/// The text is already wide, so lp is returned unchanged and codePage is not used.
	/// </summary>
	internal static unsafe char* T2OLE_EX(char* lp, uint codePage)
	{
		return lp;
	}

	/// <summary>
	/// The holder starts empty, with 0 in its single pointer slot.
	/// </summary>
	internal static unsafe ATL.TypeInfoComPtrBase* hfm(ATL.TypeInfoComPtrBase* self)
	{
		*(long*)self = 0L;
		return self;
	}

	/// <summary>
	/// This initializes the derived holder by zeroing its base part.
	/// </summary>
	internal static unsafe ATL.TypeInfoComPtr* InitEmptyTypeInfoComPtr(ATL.TypeInfoComPtr* self)
	{
		hfm((ATL.TypeInfoComPtrBase*)self);
		return self;
	}

	/// <summary>
	/// This returns the slot address for use as an out parameter. Unlike
	/// ReleaseAndGetFieldPtrAddress, it does not release a pointer already held there.
	/// </summary>
	internal static unsafe ITypeInfo** GetTypeInfoComPtrAddress(ATL.TypeInfoComPtrBase* self)
	{
		return (ITypeInfo**)((void*)self);
	}

	/// <summary>
	/// The holder's reference is released through ReleaseTypeInfoComPtr on its base view.
	/// </summary>
	internal static unsafe void DestroyTypeInfoComPtr(ATL.TypeInfoComPtr* self)
	{
		ReleaseTypeInfoComPtr((ATL.TypeInfoComPtrBase*)self);
	}

	/// <summary>
	/// This zeroes the holder's pointer so it starts empty.
	/// </summary>
	internal static unsafe ATL.TypeInfo2ComPtrBase* iul(ATL.TypeInfo2ComPtrBase* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal static unsafe ATL.TypeInfo2ComPtr* InitEmptyTypeInfo2ComPtr(ATL.TypeInfo2ComPtr* self)
	{
		iul((ATL.TypeInfo2ComPtrBase*)self);
		return self;
	}

	/// <summary>
	/// This releases the ITypeInfo2 reference held by the holder.
	/// </summary>
	internal static unsafe void DestroyTypeInfo2ComPtr(ATL.TypeInfo2ComPtr* self)
	{
		ReleaseTypeInfo2ComPtr((ATL.TypeInfo2ComPtrBase*)self);
	}

	/// <summary>
	/// This reads the held interface pointer with no null check and no reference-count change.
	/// </summary>
	internal static unsafe ATL.ps* DereferenceTypeInfoComPtr(ATL.TypeInfoComPtrBase* self)
	{
		return (ATL.ps*)(*(long*)self);
	}

	internal static unsafe ITypeInfo2** GetTypeInfo2ComPtrAddress(ATL.TypeInfo2ComPtrBase* self)
	{
		return (ITypeInfo2**)((void*)self);
	}

	/// <summary>
	/// This zeroes the IUnknown holder's slot.
	/// </summary>
	internal static unsafe ATL.UnknownComPtrBase* ius(ATL.UnknownComPtrBase* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal static unsafe ATL.UnknownComPtr* InitEmptyUnknownComPtr(ATL.UnknownComPtr* self)
	{
		ius((ATL.UnknownComPtrBase*)self);
		return self;
	}

	/// <summary>
	/// The IUnknown reference held is released through ReleaseUnknownComPtr.
	/// </summary>
	internal static unsafe void DestroyUnknownComPtr(ATL.UnknownComPtr* self)
	{
		ReleaseUnknownComPtr((ATL.UnknownComPtrBase*)self);
	}

	/// <summary>
	/// The slot address is returned for filling through an out parameter. Any pointer already held
	/// is not released first.
	/// </summary>
	internal static unsafe IUnknown** GetUnknownComPtrAddress(ATL.UnknownComPtrBase* self)
	{
		return (IUnknown**)((void*)self);
	}

	/// <summary>
	/// This reads the held pointer without AddRef, so the holder keeps ownership.
	/// </summary>
	internal static unsafe IUnknown* GetUnknownComPtrValue(ATL.UnknownComPtrBase* self)
	{
		return (IUnknown*)(*(long*)self);
	}

	internal static unsafe ITypeInfo2* GetTypeInfo2ComPtrValue(ATL.TypeInfo2ComPtrBase* self)
	{
		return (ITypeInfo2*)(*(long*)self);
	}

	internal static unsafe ITypeInfo* GetTypeInfoComPtrValue(ATL.TypeInfoComPtrBase* self)
	{
		return (ITypeInfo*)(*(long*)self);
	}

	/// <summary>
	/// The pointer is returned and the slot cleared without Release, so the caller takes over the
	/// reference and the holder will not release it again.
	/// </summary>
	internal static unsafe ITypeInfo* DetachTypeInfoComPtr(ATL.TypeInfoComPtrBase* self)
	{
		ITypeInfo* result = (ITypeInfo*)(*(long*)self);
		*(long*)self = 0L;
		return result;
	}

	/// <summary>
	/// This zeroes the BSTR slot, so the holder starts with no string.
	/// </summary>
	internal static unsafe ATL.CComBSTR* InitEmptyComBstr(ATL.CComBSTR* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal static unsafe char** GetComBstrAddress(ATL.CComBSTR* self)
	{
		return (char**)((void*)self);
	}

	/// <summary>
	/// The string pointer is handed to the caller and the slot zeroed, so the holder no longer owns
	/// or frees it.
	/// </summary>
	internal static unsafe char* DetachComBstr(ATL.CComBSTR* self)
	{
		char* result = (char*)(*(long*)self);
		*(long*)self = 0L;
		return result;
	}

	/// <summary>
	/// This reads the held BSTR without copying it. The holder keeps ownership.
	/// </summary>
	internal static unsafe char* GetComBstrValue(ATL.CComBSTR* self)
	{
		return (char*)(*(long*)self);
	}

	/// <summary>
	/// Only type-info index 0 is served. Any other itinfo returns -2147352565 without touching
	/// pptinfo, and index 0 is passed on to GetOrLoadHolderTypeInfo.
	/// </summary>
	internal static unsafe int GetTypeInfoFromHolder(ATL.CComTypeInfoHolder* self, uint itinfo, uint lcid, ITypeInfo** pptinfo)
	{
		int result;
		if (itinfo != 0u)
		{
			result = -2147352565;
		}
		else
		{
			result = GetOrLoadHolderTypeInfo(self, lcid, pptinfo);
		}
		return result;
	}

	internal static unsafe double GetFieldAsDouble(TablePtr* table, tagTSFIELDID fieldId)
	{
		return CallTableGetFieldAsDouble(table, fieldId);
	}

	/// <summary>
	/// The self check matters: when both point at the same holder, ClearBstr would drop the shared
	/// string before AddRefBstr could keep it. Otherwise the old value is cleared, the pointer
	/// copied, and the count raised, so both holders share one string.
	/// </summary>
	internal static unsafe _bstr_t* CopyAssignBstr(_bstr_t* self, _bstr_t* s)
	{
		if (self != s)
		{
			ClearBstr(self);
			*(long*)self = *(long*)s;
			AddRefBstr(self);
		}
		_bstr_t* result = self;
		return result;
	}

	/// <summary>
	/// The field holder starts with 0 in its pointer slot.
	/// </summary>
	internal static unsafe FieldPtr* InitEmptyFieldPtr(FieldPtr* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal static unsafe void DestroyFieldPtr(FieldPtr* self)
	{
		ReleaseFieldPtr(self);
	}

	/// <summary>
	/// This returns the holder's slot, typed as an ItsField pointer slot, so a call can fill it.
	/// </summary>
	internal static unsafe ITS_tsudfcom.ItsField** ReleaseAndGetFieldPtrAddress(FieldPtr* self)
	{
		// ReleaseFieldPtr runs on the old pointer, then the slot is zeroed, so a call filling the returned
		// address writes into an empty slot.
		ReleaseFieldPtr(self);
		*(long*)self = 0L;
		return (ITS_tsudfcom.ItsField**)((void*)self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFieldPtrNull(FieldPtr* self, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		bool result = *(long*)self == 0L;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFieldPtrNotNull(FieldPtr* self, int @null)
	{
		return !IsFieldPtrNull(self, @null);
	}

	/// <summary>
	/// This returns the raw interface pointer without AddRef.
	/// </summary>
	internal static unsafe ITS_tsudfcom.ItsField* GetFieldPtrValue(FieldPtr* self)
	{
		return (ITS_tsudfcom.ItsField*)(*(long*)self);
	}

	internal static unsafe int GetFieldAsLong(TablePtr* table, tagTSFIELDID fieldId)
	{
		return CallTableGetFieldAsLong(table, fieldId);
	}

	/// <summary>
	/// A zero slot is reported through _com_issue_error before the pointer is returned.
	/// </summary>
	internal static unsafe ITS_tsudfcom.ItsTable* GetTablePtrChecked(TablePtr* self)
	{
		if (*(long*)self == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (ITS_tsudfcom.ItsTable*)(*(long*)self);
	}

	internal static unsafe void DestroyTablePtr(TablePtr* self)
	{
		ReleaseTablePtr(self);
	}

	/// <summary>
	/// A null BSTR becomes string.Empty, not null. Marshal.PtrToStringBSTR uses the BSTR's length
	/// prefix, so embedded null characters are kept.
	/// </summary>
	internal static unsafe string ConvertBstrToString(char* _str)
	{
		string result;
		if (_str == null)
		{
			result = string.Empty;
		}
		else
		{
			result = Marshal.PtrToStringBSTR(new IntPtr((void*)_str));
		}
		return result;
	}

	/// <summary>
	/// This gets the raw characters from the _bstr_t and converts them with the char* overload, so
	/// an empty _bstr_t maps to string.Empty.
	/// </summary>
	internal static unsafe string ConvertBstrToString(_bstr_t* _str)
	{
		return Module1.ConvertBstrToString(GetBstrConstChars(_str));
	}

	/// <summary>
	/// The 32-bit sum wraps on overflow, and a wrapped sum is always smaller than the addend. For
	/// example, 0xFFFFFFFF + 2 wraps to 1, and 1 &lt; 2 gives -1 with puResult left unwritten. 3 +
	/// 4 = 7 stores 7 and returns 0.
	/// </summary>
	internal static unsafe int TryAddUnsignedInt(uint uAugend, uint uAddend, uint* puResult)
	{
		int result;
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

	/// <summary>
	/// The product is formed in 64 bits, so it cannot itself overflow. For example, 65536 × 65536 =
	/// 4294967296, which exceeds the limit and returns -1. 65535 × 65537 = 4294967295 fits and is
	/// stored.
	/// </summary>
	internal static unsafe int TryMultiplyUnsignedInt(uint uMultiplicand, uint uMultiplier, uint* puResult)
	{
		ulong num = (ulong)uMultiplicand * (ulong)uMultiplier;
		int result;
		if (num <= 4294967295uL)
		{
			*puResult = (uint)num;
			result = 0;
		}
		else
		{
			result = -1;
		}
		return result;
	}

	/// <summary>
	/// The interface is looked up in the sessions sink's COM map by QueryComObjectRootInterface,
	/// with the sink's own address as the object base.
	/// </summary>
	internal static unsafe int QuerySessionsSinkInterface(PowerLanguage.PLDataLoader.Native.details.sessions_sink* self, _GUID* iid, void** ppvObject)
	{
		return QueryComObjectRootInterface((void*)self, GetSessionsSinkComMap(), iid, ppvObject);
	}

	internal static unsafe void iww(PowerLanguage.PLDataLoader.Native.details.sessions_sink* self)
	{
	}

	/// <summary>
	/// This releases the sessions map by reinterpreting mf as SessionsMap.
	/// </summary>
	internal static unsafe void DestroySessionsMap(std.mf* self)
	{
		ReleaseSessionsMap((std.SessionsMap*)self);
	}

	/// <summary>
	/// The intrusive pointer starts holding no sink.
	/// </summary>
	internal static unsafe boost.SessionsSinkIntrusivePtr* InitEmptySessionsSinkIntrusivePtr(boost.SessionsSinkIntrusivePtr* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal static unsafe void DestroySessionsSinkIntrusivePtr(boost.SessionsSinkIntrusivePtr* self)
	{
		// ReleaseSinkComObject is called only for a held pointer. An empty holder does nothing when released.
		if (*(long*)self != 0L)
		{
			ReleaseSinkComObject(*(long*)self);
		}
	}

	/// <summary>
	/// This returns the held sink pointer with no reference-count change.
	/// </summary>
	internal static unsafe PowerLanguage.PLDataLoader.Native.details.sessions_sink* ixz(boost.SessionsSinkIntrusivePtr* self)
	{
		return (PowerLanguage.PLDataLoader.Native.details.sessions_sink*)(*(long*)self);
	}

	/// <summary>
	/// This gives the same raw read as ixz, with no AddRef.
	/// </summary>
	internal static unsafe PowerLanguage.PLDataLoader.Native.details.sessions_sink* iya(boost.SessionsSinkIntrusivePtr* self)
	{
		return (PowerLanguage.PLDataLoader.Native.details.sessions_sink*)(*(long*)self);
	}

	/// <summary>
	/// This follows the chain to the const-iterator node value, so mutable and const iterators
	/// resolve values the same way.
	/// </summary>
	internal static unsafe std.mn* GetSessionsMapIteratorValuePtr(std.SessionsMap.iterator* self)
	{
		return GetSessionsMapIteratorValue(self);
	}

	/// <summary>
	/// The storage pointer is adopted as given, with no copy or reference counting.
	/// </summary>
	internal static unsafe std.SessionsStorageAutoPtr* InitSessionsStorageAutoPtr(std.SessionsStorageAutoPtr* self, PowerLanguage.PLDataLoader.Native.CSessionsStorage* _Ptr)
	{
		*(long*)self = (long)_Ptr;
		return self;
	}

	internal static unsafe PowerLanguage.PLDataLoader.Native.CSessionsStorage* DereferenceSessionsStorageAutoPtr(std.SessionsStorageAutoPtr* self)
	{
		return GetSessionsStorageAutoPtrValue(self);
	}

	/// <summary>
	/// The key is the value's first member, so it is reached by reinterpreting the value's address.
	/// </summary>
	internal static unsafe _bstr_t* GetSessionsMapNodeKey(std.mu._Node* _Pnode)
	{
		return GetSessionsMapValueKey(GetSessionsMapNodeValue(_Pnode));
	}

	/// <summary>
	/// target is filled with the first node whose key does not sort before _Keyval, together with
	/// the owning map, and target is returned.
	/// </summary>
	internal static unsafe std.SessionsMap.iterator* FindLowerBoundInSessionsMap(std.SessionsMap* self, std.SessionsMap.iterator* target, _bstr_t* _Keyval)
	{
		InitSessionsMapIteratorAt(target, FindSessionsMapLowerBoundNode(self, _Keyval), self);
		std.SessionsMap.iterator* result = target;
		return result;
	}

	/// <summary>
	/// This returns self. The allocator holds no state to initialize.
	/// </summary>
	internal static unsafe std.mw* InitSessionsMapAllocator(std.mw* self)
	{
		return self;
	}

	/// <summary>
	/// Map ordering rests entirely on BstrSortsBefore. self is not read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSessionsMapKeyLess(std.ma* self, _bstr_t* _Left, _bstr_t* _Right)
	{
		return BstrSortsBefore(_Left, _Right);
	}

	internal static unsafe boost.SessionsSinkIntrusivePtr* InitSessionsSinkIntrusivePtr(boost.SessionsSinkIntrusivePtr* self, PowerLanguage.PLDataLoader.Native.details.sessions_sink* p, [MarshalAs(UnmanagedType.U1)] bool add_ref)
	{
		*(long*)self = (long)p;
		// With add_ref false the pointer is adopted without calling AddRefSinkComObject, so the caller's existing
		// reference transfers to this holder. A null pointer never gets AddRefSinkComObject.
		if (*(long*)self != 0L && add_ref)
		{
			AddRefSinkComObject(*(long*)self);
		}
		return self;
	}

	/// <summary>
	/// The mutable iterator is read as a const iterator to reach the node's value.
	/// </summary>
	internal static unsafe std.mn* GetSessionsMapIteratorValue(std.SessionsMap.iterator* self)
	{
		return GetSessionsMapIteratorNodeValue((std.SessionsMap.const_iterator*)self);
	}

	internal static unsafe _GUID* GetFieldIid()
	{
		return GetUuidOfField();
	}

	/// <summary>
	/// This reads the owned pointer without giving up ownership.
	/// </summary>
	internal static unsafe PowerLanguage.PLDataLoader.Native.CSessionsStorage* GetSessionsStorageAutoPtrValue(std.SessionsStorageAutoPtr* self)
	{
		return (PowerLanguage.PLDataLoader.Native.CSessionsStorage*)(*(long*)self);
	}

	/// <summary>
	/// The ATL object is reinterpreted as the sessions sink, so both share the same COM map query.
	/// </summary>
	internal static unsafe int QuerySessionsSinkObjectInterface(ATL.ne* self, _GUID* iid, void** ppvObject)
	{
		return QuerySessionsSinkInterface((PowerLanguage.PLDataLoader.Native.details.sessions_sink*)self, iid, ppvObject);
	}

	/// <summary>
	/// The key sits at offset 0 of the map value, so the value's address is reused as the key's
	/// address.
	/// </summary>
	internal static unsafe _bstr_t* GetSessionsMapValueKey(std.mn* _Val)
	{
		return (_bstr_t*)((void*)_Val);
	}

	/// <summary>
	/// The swap goes through a temporary without AddRef or Release, so each sink keeps its
	/// reference count.
	/// </summary>
	internal static unsafe void SwapSessionsSinkIntrusivePtrs(boost.SessionsSinkIntrusivePtr* self, boost.SessionsSinkIntrusivePtr* rhs)
	{
		PowerLanguage.PLDataLoader.Native.details.sessions_sink* ptr = (PowerLanguage.PLDataLoader.Native.details.sessions_sink*)(*(long*)self);
		*(long*)self = *(long*)rhs;
		*(long*)rhs = (long)ptr;
	}

	/// <summary>
	/// This moves to the next node in key order through StepSessionsMapIteratorForward and returns
	/// self.
	/// </summary>
	internal static unsafe std.SessionsMap.const_iterator* IncrementSessionsMapConstIterator(std.SessionsMap.const_iterator* self)
	{
		StepSessionsMapIteratorForward(self);
		std.SessionsMap.const_iterator* result = self;
		return result;
	}

	/// <summary>
	/// The mutable iterator advances through its const view, so both iterator kinds step
	/// identically.
	/// </summary>
	internal static unsafe std.SessionsMap.iterator* IncrementSessionsMapIterator(std.SessionsMap.iterator* self)
	{
		IncrementSessionsMapConstIterator((std.SessionsMap.const_iterator*)self);
		std.SessionsMap.iterator* result = self;
		return result;
	}

	/// <summary>
	/// The value is 2^60 − 1 and positive, so this always returns it.
	/// </summary>
	internal static unsafe ulong izg(std.mw* self)
	{
		ulong value = 1152921504606846975uL;
		ulong result;
		if (0uL < value)
		{
			result = value;
		}
		else
		{
			result = 1uL;
		}
		return result;
	}

	/// <summary>
	/// The holder is zeroed before the query. Negative codes other than -2147467262 are raised
	/// through _com_issue_error, while that code returns the holder without raising.
	/// </summary>
	internal static unsafe DispatchPtr* InitDispatchPtrFromSessionsSink(DispatchPtr* self, PowerLanguage.PLDataLoader.Native.details.sessions_sink* p)
	{
		*(long*)self = 0L;
		int num = QueryDispatchPtrFromSessionsSink(self, p);
		if (num < 0 && num != -2147467262)
		{
			_com_issue_error(num);
		}
		DispatchPtr* result = self;
		return result;
	}

	/// <summary>
	/// This returns true for any pair and reads neither allocator.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool izl(std.mw* left, std.mw* right)
	{
		bool result = true;
		return result;
	}

	/// <summary>
	/// This forwards to izx, whose body is empty, so no state moves.
	/// </summary>
	internal static unsafe void izm(std.ma* _Left, std.ma* _Right)
	{
		izx(_Left, _Right);
	}

	/// <summary>
	/// The two tree node pointers are exchanged through a temporary. Equal addresses are skipped.
	/// </summary>
	internal static unsafe void izn(std.mu._Node** _Left, std.mu._Node** _Right)
	{
		if (_Left != _Right)
		{
			std.mu._Node* ptr = (std.mu._Node*)(*(long*)_Left);
			*(long*)_Left = *(long*)_Right;
			*(long*)_Right = (long)ptr;
		}
	}

	/// <summary>
	/// The bound value a1 is stored by viewing np as nt and running InitBoundHostStorage.
	/// </summary>
	internal static unsafe boost._bi.np* InitBoundHostList(boost._bi.np* self, boost._bi.mb a1)
	{
		InitBoundHostStorage((boost._bi.nt*)self, a1);
		return self;
	}

	/// <summary>
	/// This copies the CDataLoaderHost pointer value into offset 0 of the bound value.
	/// </summary>
	internal static unsafe boost._bi.mb* InitBoundHostValue(boost._bi.mb* self, PowerLanguage.PLDataLoader.Native.CDataLoaderHost** t)
	{
		*(long*)self = *(long*)t;
		return self;
	}

	internal static unsafe void izx(std.ma* _Left, std.ma* _Right)
	{
	}

	/// <summary>
	/// This returns true without reading self.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool jaa(LocalRPC.nu* self)
	{
		bool result = true;
		return result;
	}

	/// <summary>
	/// This destroys the task by viewing nv as nr and running DestroyNrTask.
	/// </summary>
	internal static unsafe void jae(LocalRPC.nv* self)
	{
		DestroyNrTask((LocalRPC.nr*)self);
	}

	/// <summary>
	/// resultType and unused are not read. With an empty argument list, the stored host pointer is
	/// the only value passed on.
	/// </summary>
	internal static unsafe void CallHostMemberFunctionOnBoundHost(boost._bi.np* self, boost._bi.me resultType, boost._mfi.mc* f, boost._bi.list0* a, int unused)
	{
		// This reads the stored CDataLoaderHost pointer through SelectBoundHostArgument and passes it with the member
		// wrapper to InvokeHostMemberFunction.
		InvokeHostMemberFunction(UnwrapHostMemberFunction(f, 0), *(long*)SelectBoundHostArgument(a, (boost._bi.mb*)self));
	}

	/// <summary>
	/// This returns f unchanged. unused is not read.
	/// </summary>
	internal static unsafe boost._mfi.mc* UnwrapHostMemberFunction(boost._mfi.mc* f, int unused)
	{
		return f;
	}

	/// <summary>
	/// The empty argument list self is not read, so the bound host slot is returned directly.
	/// </summary>
	internal static unsafe PowerLanguage.PLDataLoader.Native.CDataLoaderHost** SelectBoundHostArgument(boost._bi.list0* self, boost._bi.mb* v)
	{
		return GetBoundHostValue(v);
	}

	/// <summary>
	/// The bound pointer sits at offset 0 of mb, as InitBoundHostValue writes it. Reinterpreting mb's address
	/// therefore yields the slot holding the CDataLoaderHost pointer.
	/// </summary>
	internal static unsafe PowerLanguage.PLDataLoader.Native.CDataLoaderHost** GetBoundHostValue(boost._bi.mb* self)
	{
		return (PowerLanguage.PLDataLoader.Native.CDataLoaderHost**)((void*)self);
	}
}
