/*
 * Wraps native helper objects that each keep their state in one 8-byte slot at their start, read
 * and written through *(long*)self. COM interface holders take a reference on copy or init,
 * release it on destroy, and take over the caller's reference on attach; their checked getters
 * raise _com_issue_error instead of returning null. Bar and price-volume pages get raw memory from
 * VirtualAlloc and return it through VirtualFree. Shared and weak counts, SAFEARRAY and BSTR
 * wrappers, time and counter conversions, and container iterator and node helpers are thin
 * forwards to other methods of Module1.
 */
#pragma warning disable 414, 435, 626, 649, 809, 1591

internal partial class Module1
{
	internal static unsafe void* DestroyRequestHandlerSharedPtrAndMaybeFree(boost.RequestHandlerSharedPtr* self, uint flags)
	{
		// Bit 0 of flags decides whether the memory itself is freed after DestroyRequestHandlerSharedPtr runs. The returned
		// pointer is dangling when the bit is set.
		DestroyRequestHandlerSharedPtr(self);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self);
		}
		return self;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsDateTimeInRange(tsDateTime.SDateTime* _dt, tsDateTime.SDateTime* _from, tsDateTime.SDateTime* _to)
	{
		// Both checks must hold. IsDateTimeAtOrBefore is not evaluated when IsDateTimeAtOrAfter fails.
		return IsDateTimeAtOrAfter(_dt, _from) && IsDateTimeAtOrBefore(_dt, _to);
	}

	internal static unsafe void DestroyVariantFieldArray(ts.SVariantFieldArray* self)
	{
		// The array holder is reinterpreted as the safe-array wrapper, so it is disposed by the
		// same unlock, destroy and clear sequence.
		DisposeSafeArray((ATL.CComSafeArray*)self);
	}

	internal static unsafe PowerLanguage.PLDataLoader.Native.CRequestHandlerImpl* DereferenceRequestHandlerSharedPtr(boost.RequestHandlerSharedPtr* self)
	{
		// Reads the first 8-byte field of the shared pointer as the handler address, with no
		// check, so an empty shared pointer yields null.
		return (PowerLanguage.PLDataLoader.Native.CRequestHandlerImpl*)(*(long*)self);
	}

	/// <summary>
	/// self is treated as fresh storage. cp's pointer is copied in, then AddRefUnknownPtr takes a
	/// new reference, so each holder must later go through DestroyUnknownPtr. Any value self held
	/// before is overwritten without a release.
	/// </summary>
	internal static unsafe UnknownPtr* CopyUnknownPtr(UnknownPtr* self, UnknownPtr* cp)
	{
		*(long*)self = *(long*)cp;
		AddRefUnknownPtr(self);
		return self;
	}

	/// <summary>
	/// Unlike the Attach methods further down, this takes a new reference on pInterface, so the
	/// caller keeps its own reference.
	/// </summary>
	internal static unsafe UnknownPtr* InitUnknownPtrFromInterface(UnknownPtr* self, IUnknown* pInterface)
	{
		*(long*)self = (long)pInterface;
		AddRefUnknownPtr(self);
		return self;
	}

	internal static unsafe void DestroyUnknownPtr(UnknownPtr* self)
	{
		ReleaseUnknownPtr(self);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool HasUnknownPtrInterface(UnknownPtr* self)
	{
		// This is a raw null test of the slot. Unlike IsUnknownPtrNull, it takes no argument and
		// never raises an error.
		return *(long*)self != 0L;
	}

	internal static unsafe void DestroySeriaDataAccessPtr(SeriaDataAccessPtr* self)
	{
		ReleaseSeriaDataAccessPtr(self);
	}

	internal static unsafe ITS_mcdam.ImcSeriaDataAccess* GetSeriaDataAccessPtrChecked(SeriaDataAccessPtr* self)
	{
		// An empty slot raises _com_issue_error with a fixed HRESULT rather than returning null.
		// GetBufferGetDataPtrChecked, GetPriceVolumesPtrChecked and GetUnknownPtrChecked guard
		// their slots the same way.
		if (*(long*)self == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (ITS_mcdam.ImcSeriaDataAccess*)(*(long*)self);
	}

	internal static unsafe void DestroyBufferGetDataPtr(BufferGetDataPtr* self)
	{
		ReleaseBufferGetDataPtr(self);
	}

	internal static unsafe ITS_mcdam.IBufferGetData* GetBufferGetDataPtrChecked(BufferGetDataPtr* self)
	{
		if (*(long*)self == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (ITS_mcdam.IBufferGetData*)(*(long*)self);
	}

	/// <summary>
	/// Requests _count × 92 bytes from AllocateBarPageChunk and stores the base address in the
	/// page's first field. Example: 1,000 records give 92,000 bytes. The ulong product is not
	/// checked, and if VirtualAlloc fails the field holds null.
	/// </summary>
	internal static unsafe PowerLanguage.PLDataLoader.n.BarPage* AllocateBarPage(PowerLanguage.PLDataLoader.n.BarPage* self, ulong _count)
	{
		*(long*)self = (long)AllocateBarPageChunk(_count * 92ul);
		return self;
	}

	internal static unsafe void FreeBarPage(PowerLanguage.PLDataLoader.n.BarPage* self)
	{
		// The stored address is handed back but not cleared, so the page must not be freed twice
		// or read after this call.
		FreeBarPageChunk((void*)(*(long*)self));
	}

	internal static unsafe ITS_DataSeriesBuffer.SBar* GetBarPageRecords(PowerLanguage.PLDataLoader.n.BarPage* self)
	{
		// Records are read straight from the stored base address. Nothing here checks an index
		// against the count given to AllocateBarPage.
		return (ITS_DataSeriesBuffer.SBar*)(*(long*)self);
	}

	internal static unsafe PriceVolumesPtr* CopyPriceVolumesPtr(PriceVolumesPtr* self, PriceVolumesPtr* cp)
	{
		*(long*)self = *(long*)cp;
		AddRefPriceVolumesPtr(self);
		return self;
	}

	internal static unsafe void DestroyPriceVolumesPtr(PriceVolumesPtr* self)
	{
		ReleasePriceVolumesPtr(self);
	}

	internal static unsafe ITS_mcdam.IBufferGetPriceVolumes* GetPriceVolumesPtrChecked(PriceVolumesPtr* self)
	{
		if (*(long*)self == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (ITS_mcdam.IBufferGetPriceVolumes*)(*(long*)self);
	}

	/// <summary>
	/// Uses the same scheme as AllocateBarPage at 24 bytes per record. Example: 1,000 records give
	/// 24,000 bytes.
	/// </summary>
	internal static unsafe PowerLanguage.PLDataLoader.n.PriceVolumePage* AllocatePriceVolumePage(PowerLanguage.PLDataLoader.n.PriceVolumePage* self, ulong _count)
	{
		*(long*)self = (long)AllocatePriceVolumePageChunk(_count * 24ul);
		return self;
	}

	internal static unsafe void FreePriceVolumePage(PowerLanguage.PLDataLoader.n.PriceVolumePage* self)
	{
		FreePriceVolumePageChunk((void*)(*(long*)self));
	}

	internal static unsafe ITS_DataSeriesBuffer.SPriceVolume* GetPriceVolumePageRecords(PowerLanguage.PLDataLoader.n.PriceVolumePage* self)
	{
		return (ITS_DataSeriesBuffer.SPriceVolume*)(*(long*)self);
	}

	internal static unsafe void* AllocateBarPageChunk(ulong _chunk_size)
	{
		// Chunks come straight from VirtualAlloc with fixed flags, so each must be returned
		// through the matching Free*Chunk method with its exact base address.
		void* allocated = VirtualAlloc(0L, _chunk_size, 12288u, 4u);
		return allocated;
	}

	internal static unsafe void FreeBarPageChunk(void* ptr)
	{
		VirtualFree(ptr, 0ul, 32768u);
	}

	internal static unsafe void* AllocatePriceVolumePageChunk(ulong _chunk_size)
	{
		void* allocated = VirtualAlloc(0L, _chunk_size, 12288u, 4u);
		return allocated;
	}

	internal static unsafe void FreePriceVolumePageChunk(void* ptr)
	{
		VirtualFree(ptr, 0ul, 32768u);
	}

	internal static unsafe BufferGetDataPtr* CopyBufferGetDataPtr(BufferGetDataPtr* self, BufferGetDataPtr* cp)
	{
		*(long*)self = *(long*)cp;
		AddRefBufferGetDataPtr(self);
		return self;
	}

	internal static unsafe void EnableSharedFromThisForRequestHandler(boost.RequestHandlerSharedPtr* ppx, PowerLanguage.PLDataLoader.Native.CRequestHandlerImpl* py, boost.RequestHandlerSharedFromThis* pe)
	{
		// AcceptRequestHandlerOwner runs only when a shared-from-this base is passed. A null pe
		// means there is nothing to link to the new owner.
		if (pe != null)
		{
			AcceptRequestHandlerOwner(pe, ppx, py);
		}
	}

	internal static unsafe ITS_DataSeriesBuffer.SBar* GetBarIteratorBase(ITS_DataSeriesBuffer.SBar** _It)
	{
		// The default tag only selects the overload further down, which returns the raw element
		// pointer stored in the iterator.
		ITS_DataSeriesBuffer.SBar* return_value = GetBarIteratorBase(_It, default(std._Unchanged_checked_iterator_base_type_tag));
		return return_value;
	}

	internal static unsafe IUnknown* GetUnknownPtrChecked(UnknownPtr* self)
	{
		if (*(long*)self == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (IUnknown*)(*(long*)self);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsUnknownPtrNotNull(UnknownPtr* self, int @null)
	{
		return !IsUnknownPtrNull(self, @null);
	}

	internal static unsafe _GUID* GetSeriaDataAccessIid()
	{
		return GetUuidOfSeriaDataAccess();
	}

	/// <summary>
	/// The old value goes to ReleaseSeriaDataAccessPtr first, then pInterface is stored with no
	/// AddRef, so the reference passed in is taken over. AttachBufferGetDataPtr and
	/// AttachPriceVolumesPtr work the same way.
	/// </summary>
	internal static unsafe void AttachSeriaDataAccessPtr(SeriaDataAccessPtr* self, ITS_mcdam.ImcSeriaDataAccess* pInterface)
	{
		ReleaseSeriaDataAccessPtr(self);
		*(long*)self = (long)pInterface;
	}

	internal static unsafe _GUID* GetBufferGetDataIid()
	{
		return GetUuidOfBufferGetData();
	}

	internal static unsafe void AttachBufferGetDataPtr(BufferGetDataPtr* self, ITS_mcdam.IBufferGetData* pInterface)
	{
		ReleaseBufferGetDataPtr(self);
		*(long*)self = (long)pInterface;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsBufferGetDataPtrNotNull(BufferGetDataPtr* self, int @null)
	{
		return !IsBufferGetDataPtrNull(self, @null);
	}

	internal static unsafe _GUID* GetPriceVolumesIid()
	{
		return GetUuidOfPriceVolumes();
	}

	internal static unsafe void AttachPriceVolumesPtr(PriceVolumesPtr* self, ITS_mcdam.IBufferGetPriceVolumes* pInterface)
	{
		ReleasePriceVolumesPtr(self);
		*(long*)self = (long)pInterface;
	}

	/// <summary>
	/// Returns null for every requested type.
	/// </summary>
	internal static unsafe void* GetCountedPointerDeleter(boost.detail.cm* self, type_info* type)
	{
		void* return_value = null;
		return return_value;
	}

	internal static unsafe void DestroyCountedPointer(boost.detail.cm* self)
	{
		DestroyCountedBase((boost.detail.sp_counted_base*)self);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsUnknownPtrNull(UnknownPtr* self, int @null)
	{
		// @null exists for comparison against a literal zero. Any nonzero value raises
		// _com_issue_error before the slot is read. IsBufferGetDataPtrNull follows the same rule.
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)self == 0L;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsBufferGetDataPtrNull(BufferGetDataPtr* self, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)self == 0L;
	}

	internal static unsafe void CheckedDeleteRequestHandler(PowerLanguage.PLDataLoader.Native.CRequestHandlerImpl* x)
	{
		void* return_value;
		PowerLanguage.PLDataLoader.Native.CRequestHandlerImpl* handler = x;
		// A null handler is ignored. Otherwise DestroyRequestHandlerAndMaybeFree runs with flag 1, so the handler is torn down
		// and its memory freed.
		if (handler != null)
		{
			return_value = DestroyRequestHandlerAndMaybeFree(handler, 1u);
		}
		else
		{
			return_value = null;
		}
	}

	internal static unsafe ITS_DataSeriesBuffer.SBar* GetBarIteratorBase(ITS_DataSeriesBuffer.SBar** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
	{
		return (ITS_DataSeriesBuffer.SBar*)(*(long*)_It);
	}

	internal static unsafe void* DestroyRequestHandlerAndMaybeFree(PowerLanguage.PLDataLoader.Native.CRequestHandlerImpl* self, uint flags)
	{
		// Same pattern as DestroyRequestHandlerSharedPtrAndMaybeFree. With bit 0 set, the returned self must not be dereferenced.
		DestroyRequestHandler(self);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self);
		}
		return self;
	}

	internal static unsafe void DestroyRequestHandlerSharedFromThis(boost.RequestHandlerSharedFromThis* self)
	{
		// The shared-from-this base is torn down as the weak pointer at its start.
		DestroyRequestHandlerWeakPtr((boost.RequestHandlerWeakPtr*)self);
	}

	internal static unsafe void DestroyManagePriceSeriesPtr(ManagePriceSeriesPtr* self)
	{
		ReleaseManagePriceSeriesPtr(self);
	}

	internal static unsafe void DestroySeriesManagePtr(SeriesManagePtr* self)
	{
		ReleaseSeriesManagePtr(self);
	}

	internal static unsafe void DestroyUserSinkPtr(UserSinkPtr* self)
	{
		ReleaseUserSinkPtr(self);
	}

	[System.Diagnostics.DebuggerStepThrough()]
	internal static unsafe void FreeSendDataDelegateHandle(SendDataDelegateHandle* self)
	{
		// The slot holds the IntPtr form of a GCHandle. It is turned back into the handle, freed,
		// then zeroed. A second call would pass zero to the GCHandle conversion, which throws
		// InvalidOperationException.
		nint handlePointer = new System.IntPtr(*(long*)self);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
		handle.Free();
		*(long*)self = 0L;
	}

	internal static unsafe boost.detail.shared_count* CopySharedCount(boost.detail.shared_count* self, boost.detail.shared_count* r)
	{
		*(long*)self = *(long*)r;
		// A null control pointer means an empty count, and AddRefCountedBase is called only on a live one.
		if (*(long*)self != 0L)
		{
			AddRefCountedBase(*(long*)self);
		}
		return self;
	}

	internal static unsafe void DestroyWeakCount(boost.detail.weak_count* self)
	{
		// A null control pointer marks an empty weak count, so nothing is released.
		if (*(long*)self != 0L)
		{
			WeakReleaseCountedBase(*(long*)self);
		}
	}

	internal static unsafe int GetWeakCountUseCount(boost.detail.weak_count* self)
	{
		// An empty weak count reports a use count of 0 without reading a control block.
		return *(long*)self != 0L ? GetCountedBaseUseCount(*(long*)self) : 0;
	}

	/// <summary>
	/// Does nothing. The section is only released by calling DeleteComCriticalSection separately.
	/// </summary>
	internal static unsafe void DestroyComCriticalSection(ATL.CComCriticalSection* self)
	{
	}

	internal static unsafe int DeleteComCriticalSection(ATL.CComCriticalSection* self)
	{
		// The wrapper's start is passed as the section itself, and the result is always 0.
		DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
		return 0;
	}

	internal static unsafe tagSAFEARRAY* UnlockAndDetachSafeArray(ATL.CComSafeArray* self)
	{
		// Afterwards the caller owns the SAFEARRAY and self is empty. A later DisposeSafeArray on
		// self then does nothing, because UnlockDestroyAndClearSafeArray skips a null slot.
		ReleaseSafeArrayLock(self);
		tagSAFEARRAY* detached = (tagSAFEARRAY*)(*(long*)self);
		*(long*)self = 0L;
		tagSAFEARRAY* return_value = detached;
		return return_value;
	}

	internal static void ThrowOnFailedHresult(int hr)
	{
		if (hr < 0)
		{
			_com_issue_error(hr);
		}
	}

	internal static unsafe void ChangeVariantType(_variant_t* self, ushort vartype, _variant_t* pSrc)
	{
		if (pSrc == null)
		{
			pSrc = self;
		}
		// An in-place call that already holds vartype is skipped. Any other combination goes
		// through VariantChangeType, and a failure throws via ThrowOnFailedHresult.
		if ((nint)self != (nint)pSrc || (uint)vartype != (uint)(*(ushort*)self))
		{
			ThrowOnFailedHresult(VariantChangeType((tagVARIANT*)self, (tagVARIANT*)pSrc, 0, vartype));
		}
	}

	internal static unsafe ATL.CComSafeArray* InitEmptySafeArray(ATL.CComSafeArray* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal static unsafe void DisposeSafeArray(ATL.CComSafeArray* self)
	{
		// The HRESULT from UnlockDestroyAndClearSafeArray is discarded, so a failed destroy goes unreported here.
		int hr = UnlockDestroyAndClearSafeArray(self);
	}

	internal static unsafe ushort GetSafeArrayElementType(ATL.CComSafeArray* self)
	{
		// Returns 12 for any array, without reading self.
		return 12;
	}

	internal static unsafe int ReleaseSafeArrayLock(ATL.CComSafeArray* self)
	{
		int hr = SafeArrayUnlock(*(long*)self);
		return hr;
	}

	internal static unsafe int UnlockDestroyAndClearSafeArray(ATL.CComSafeArray* self)
	{
		int hr = 0;
		// An empty wrapper returns 0 at once. If the unlock fails, its HRESULT is returned and the
		// array is neither destroyed nor cleared. If SafeArrayDestroy fails, self keeps the
		// pointer. Only full success zeroes the slot.
		if (*(long*)self != 0L)
		{
			hr = ReleaseSafeArrayLock(self);
			if (hr >= 0)
			{
				hr = SafeArrayDestroy(*(long*)self);
				if (hr >= 0)
				{
					*(long*)self = 0L;
				}
			}
		}
		return hr;
	}

	internal static unsafe int AcquireSafeArrayLock(ATL.CComSafeArray* self)
	{
		// Paired with ReleaseSafeArrayLock. The HRESULT is passed back unchecked.
		int hr = SafeArrayLock(*(long*)self);
		return hr;
	}

	/// <summary>
	/// hr is stored as the exception's first 4-byte field, the only one written here.
	/// </summary>
	internal static unsafe ATL.CAtlException* InitAtlException(ATL.CAtlException* self, int hr)
	{
		*(int*)self = hr;
		return self;
	}

	internal static unsafe int GetSafeArrayElement(ATL.CComSafeArray* self, int* alIndex, tagVARIANT* t)
	{
		// t must point to storage for one element. alIndex is passed through unchanged.
		int hr = SafeArrayGetElement(*(long*)self, alIndex, (void*)t);
		return hr;
	}

	internal static unsafe ts.SNanoDT* InitNanoDateTimeFromOleDate(ts.SNanoDT* self, double* _Date)
	{
		*(long*)self = 0L;
		// An OLE date in days times 8.64e9 gives units of 10 microseconds, and adding 0.5 rounds
		// non-negative dates before truncation. Multiplying by 100 gives 100-nanosecond ticks,
		// then the fixed offset is added. Example: 1.5 days give 12,960,000,000 units and
		// 1,296,000,000,000 ticks before the offset.
		long units = (long)(*_Date * 8.64e+09 + 0.5);
		*(long*)self = units * 10L * 10L + 599264352000000000L;
		return self;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool gfj([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool x)
	{
		// Returns its argument unchanged.
		return x;
	}

	internal static unsafe BugSlayerUtil.BuilderHelp.gc* gfq(BugSlayerUtil.BuilderHelp.gc* self)
	{
		// Builds a BugSlayerUtil.Builder at the start of self, and gft tears it down. ggj and ggm
		// do the same for gh holders.
		InitBugSlayerBuilder((BugSlayerUtil.Builder*)self);
		return self;
	}

	internal static unsafe void gft(BugSlayerUtil.BuilderHelp.gc* self)
	{
		DestroyBugSlayerBuilder((BugSlayerUtil.Builder*)self);
	}

	internal static unsafe uint GetSavedLastError(BugSlayerUtil.SaveLastError* self)
	{
		// Reads the first 4-byte field as int and reinterprets it as uint, so a negative stored
		// value comes back as a large unsigned one.
		return (uint)(*(int*)self);
	}

	internal static unsafe double GetPerformanceCounterMilliseconds(BugSlayerUtil.PerfomanceCounter* self)
	{
		// Bit 0 of PerformanceFrequencyInitFlags guards a one-time read of PerformanceFrequency from GetPerformanceFrequency. If GetPerformanceFrequency throws, the finally block
		// clears the bit so the next call tries again.
		if ((PerformanceFrequencyInitFlags & 1u) == 0u)
		{
			PerformanceFrequencyInitFlags |= 1u;
			bool initialized = false;
			try
			{
				PerformanceFrequency = GetPerformanceFrequency();
				initialized = true;
			}
			finally
			{
				if (!initialized)
				{
					PerformanceFrequencyInitFlags &= 4294967294u;
				}
			}
		}
		// Dividing the count by PerformanceFrequency/1000 gives milliseconds. Example: PerformanceFrequency = 10,000,000 and a count
		// of 25,000 give 25,000 / 10,000 = 2.5 ms. The integer division truncates PerformanceFrequency before the
		// double division.
		return (double)(*(long*)self) / (double)(PerformanceFrequency / 1000L);
	}

	/// <summary>
	/// Stores the raw counter value. GetPerformanceCounterMilliseconds converts this stored count
	/// as it is.
	/// </summary>
	internal static unsafe BugSlayerUtil.PerfomanceCounter* CapturePerformanceCounter(BugSlayerUtil.PerfomanceCounter* self)
	{
		*(long*)self = GetPerformanceCounter();
		return self;
	}

	internal static unsafe BugSlayerUtil.BuilderHelp.gh* ggj(BugSlayerUtil.BuilderHelp.gh* self)
	{
		InitBugSlayerBuilder((BugSlayerUtil.Builder*)self);
		return self;
	}

	internal static unsafe void ggm(BugSlayerUtil.BuilderHelp.gh* self)
	{
		DestroyBugSlayerBuilder((BugSlayerUtil.Builder*)self);
	}

	/// <summary>
	/// A zero slot is an empty _bstr_t, for which GetBstrLength gives 0 and GetBstrWideString gives
	/// null.
	/// </summary>
	internal static unsafe _bstr_t* InitNullBstr(_bstr_t* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal static unsafe void BreakOrTerminateOnResult(BugSlayerUtil.ProcessResult* self, int hr)
	{
		// An hr of 1 breaks into the debugger. -2147467260 (E_ABORT) runs DisconnectBugSlayerClient when IsBugSlayerClientConnected allows it,
		// then kills the process with exit code 0xFFFFFFFF. Any other value does nothing.
		if (1 == hr)
		{
			DebugBreak();
		}
		else if (-2147467260 == hr)
		{
			if (IsBugSlayerClientConnected(*(long*)self))
			{
				DisconnectBugSlayerClient(*(long*)self);
			}
			TerminateProcess(GetCurrentProcess(), uint.MaxValue);
		}
	}

	internal static unsafe uint GetBstrDataLength(_bstr_t.Data_t* self)
	{
		// Data_t holds the BSTR in its first field. A null BSTR reports length 0 without calling
		// SysStringLen.
		return *(long*)self != 0L ? SysStringLen(*(long*)self) : 0u;
	}

	internal static unsafe uint GetBstrLength(_bstr_t* self)
	{
		// Two levels can be empty, a null _bstr_t slot or a null BSTR in its data, and either
		// gives 0.
		return *(long*)self != 0L ? GetBstrDataLength((_bstr_t.Data_t*)(*(long*)self)) : 0u;
	}

	internal static unsafe int TryAddUint(uint uAugend, uint uAddend, uint* puResult)
	{
		// Unsigned addition wraps, and a wrapped sum is smaller than the addend. Example:
		// 4,294,967,295 + 2 wraps to 1, and since 1 < 2, -1 is returned and puResult is left
		// untouched.
		if (uAugend + uAddend < uAddend)
		{
			return -1;
		}
		*(int*)puResult = (int)(uAugend + uAddend);
		return 0;
	}

	internal static unsafe int TryMultiplyUint(uint uMultiplicand, uint uMultiplier, uint* puResult)
	{
		// Both factors are widened to 64 bits, so the product cannot wrap. Example: 70,000 ×
		// 70,000 = 4,900,000,000 exceeds 4,294,967,295, so -1 is returned and puResult is left
		// untouched.
		ulong product = (ulong)uMultiplicand * (ulong)uMultiplier;
		if (product > 4294967295uL)
		{
			return -1;
		}
		*(int*)puResult = (int)product;
		return 0;
	}

	internal static unsafe char* GetBstrWideString(_bstr_t* self)
	{
		long data;
		if (*(long*)self != 0L)
		{
			// GetBstrDataAddress gives the address of the string field in the shared data, which
			// is then read. An empty _bstr_t yields null.
			data = *(long*)GetBstrDataAddress(*(long*)self);
		}
		else
		{
			data = 0L;
		}
		return (char*)data;
	}

	internal static unsafe void AddRefBstr(_bstr_t* self)
	{
		// An empty _bstr_t has no shared data, so no count is raised.
		if (*(long*)self != 0L)
		{
			AddRefBstrData(*(long*)self);
		}
	}

	internal static unsafe _bstr_t* InitBstrFromCopy(_bstr_t* self, _bstr_t* s)
	{
		*(long*)self = *(long*)s;
		// The pointer is copied first so that AddRefBstr acts on the shared data held by self.
		AddRefBstr(self);
		return self;
	}

	/// <summary>
	/// Zeroes the single slot at the start of self.
	/// </summary>
	internal static unsafe gj* ghi(gj* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal static unsafe gk* ConstructAutoCriticalSectionHolder(gk* self)
	{
		InitBugSlayerAutoCriticalSection((BugSlayerUtil.CComAutoCriticalSection*)self);
		return self;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool ghk()
	{
		// Returns the static flag aqe as it stands, as gkt does with aqf.
		return aqe;
	}

	internal static unsafe std.gm* ghm(std.bs.const_iterator* self)
	{
		return gii(self);
	}

	internal static unsafe std.bs.iterator* ghr(std.bs* self, std.bs.iterator* result, uint* _Keyval)
	{
		// gkc builds the iterator in result from the node ghq finds for _Keyval in self. gmf and
		// gpj do the same with gme and gpi.
		gkc(result, ghq(self, _Keyval), self);
		return result;
	}

	internal static unsafe std.bs.const_iterator* ghv(std.bs.const_iterator* self)
	{
		ghu(self);
		return self;
	}

	internal static unsafe std.bs.iterator* ghw(std.bs.iterator* self)
	{
		// The iterator is advanced through its const form, which shares its layout.
		ghv((std.bs.const_iterator*)self);
		return self;
	}

	internal static unsafe uint* ghx(std.gm* _Val)
	{
		return (uint*)_Val;
	}

	internal static unsafe uint* ghy(std.go._Node* _Pnode)
	{
		uint* return_value = ghx(gih(_Pnode));
		return return_value;
	}

	internal static unsafe ulong ghz(std.gq* self)
	{
		ulong result_8;
		// The condition is always true, so the constant is always returned and the else branch
		// never runs. gmu has the same shape with another constant.
		if (1152921504606846975uL > 0uL)
		{
			result_8 = 1152921504606846975uL;
		}
		else
		{
			result_8 = 1uL;
		}
		return result_8;
	}

	internal static unsafe std.gm* gij(std.bs.iterator* self)
	{
		return gii((std.bs.const_iterator*)self);
	}

	/// <summary>
	/// Ignores other and returns self. gio, giq, git, gku, gkx, gkz, glc, gnx, goa, goc and gof do
	/// the same.
	/// </summary>
	internal static unsafe std.gz* gil(std.gz* self, std.gq* other)
	{
		return self;
	}

	internal static unsafe std.hb* gio(std.hb* self, std.gq* other)
	{
		return self;
	}

	internal static unsafe std.hc* giq(std.hc* self, std.gq* other)
	{
		return self;
	}

	internal static unsafe std.gq* git(std.gq* self, std.gq* other)
	{
		return self;
	}

	internal static unsafe std.go._Node* giv(std.hb* self, ulong _Count)
	{
		std.go._Node* return_value = giu(_Count, 0L);
		return return_value;
	}

	internal static unsafe void giw(std.go._Node** _Ptr, std.go._Node** _Val)
	{
		// PlacementNew returns the slot to build in, and only a non-null slot gets the 8-byte node
		// pointer copied from _Val. gld and gog repeat this for their node types.
		std.go._Node** slot = (std.go._Node**)PlacementNew(8uL, _Ptr);
		if (slot != null)
		{
			*(long*)slot = *(long*)_Val;
		}
	}

	internal static unsafe void gix(std.hc* self, std.go._Node** _Ptr, std.go._Node** _Val)
	{
		giw(_Ptr, _Val);
	}

	internal static unsafe std.gq* git(std.gq* self)
	{
		return self;
	}

	/// <summary>
	/// gjf, gje, gjd and gjc each reinterpret the same object as the next inner type until gjb is
	/// reached. gln down to glj and goo down to gok have the same shape.
	/// </summary>
	internal static unsafe void gjc(std.gp* self)
	{
		gjb((std.ha*)self);
	}

	internal static unsafe void gjd(std.go* self)
	{
		gjc((std.gp*)self);
	}

	internal static unsafe void gje(std.hd* self)
	{
		gjd((std.go*)self);
	}

	internal static unsafe void gjf(std.he* self)
	{
		gje((std.hd*)self);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gjj(std.bs.const_iterator* self, std.bs.const_iterator* _Right)
	{
		// True exactly when gji returns false for the two iterators. glq and gpl negate gml and
		// gpn the same way.
		return !gji(self, _Right);
	}

	internal static unsafe std.go._Node* gjm(std.go._Node* _Pnode)
	{
		// Starting at _Pnode, steps to the node whose address is read through gkj, as long as gjv
		// on that node reads 0, and returns the last node reached. gju, gmi, gmn and gou loop the
		// same way with their own readers.
		while (*gjv(*(long*)gkj(_Pnode)) == 0)
		{
			_Pnode = (std.go._Node*)(*(long*)gkj(_Pnode));
		}
		return _Pnode;
	}

	/// <summary>
	/// Does nothing with _Ptr. gjs, gki, gos, glz and goz forward to such empty bodies, so those
	/// calls have no effect.
	/// </summary>
	internal static unsafe void gjr(std.go._Node* _Ptr)
	{
	}

	internal static unsafe void gjs(std.hb* self, std.go._Node* _Ptr)
	{
		gjr(_Ptr);
	}

	internal static unsafe std.go._Node* gju(std.go._Node* _Pnode)
	{
		while (*gjv(*(long*)gkf(_Pnode)) == 0)
		{
			_Pnode = (std.go._Node*)(*(long*)gkf(_Pnode));
		}
		return _Pnode;
	}

	internal static unsafe std.bs.const_iterator* gjx(std.bs.const_iterator* self)
	{
		gjw(self);
		return self;
	}

	internal static unsafe std.hf* gka(std.hf* self)
	{
		// Constructs the auxiliary iterator base at the start of self, and gkb wraps it. gnl and
		// gnm mirror this pair.
		ConstructIteratorBaseAux((std._Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe std.hg* gkb(std.hg* self)
	{
		gka((std.hf*)self);
		return self;
	}

	internal static unsafe std.bs.iterator* gkc(std.bs.iterator* self, std.go._Node* _Pnode, std.bs* _Plist)
	{
		ghs((std.bs.const_iterator*)self, _Pnode, _Plist);
		return self;
	}

	internal static unsafe std.bs.iterator* gke(std.bs* self, std.bs.iterator* result)
	{
		// The node stored at the address gkd returns for self becomes the iterator's position, and
		// gmm does the same through gnb.
		gkc(result, (std.go._Node*)(*(long*)gkd(self)), self);
		return result;
	}

	internal static unsafe std.go._Node** gkf(std.go._Node* _Pnode)
	{
		// The node's first 8 bytes serve as its link, so reading through this pointer gives the
		// node that field holds. gng does the same for its node type.
		return (std.go._Node**)_Pnode;
	}

	internal static unsafe void gkh(std.go._Node** _Ptr)
	{
	}

	internal static unsafe void gki(std.hc* self, std.go._Node** _Ptr)
	{
		gkh(_Ptr);
	}

	internal static unsafe void gkk(std.hb* self, std.go._Node* _Ptr, ulong __unnamed001)
	{
		// The count argument is ignored and only the single node is deleted, as in gna.
		delete((void*)_Ptr);
	}

	internal static unsafe void gkn(std.gy* self)
	{
		gkm((std.bs*)self);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool gkt()
	{
		return aqf;
	}

	internal static unsafe std.gz* gku(std.gz* self, std.hi* other)
	{
		return self;
	}

	internal static unsafe std.hs* gkx(std.hs* self, std.hi* other)
	{
		return self;
	}

	internal static unsafe std.hu* gkz(std.hu* self, std.hi* other)
	{
		return self;
	}

	internal static unsafe std.hi* glc(std.hi* self, std.hi* other)
	{
		return self;
	}

	internal static unsafe void gld(std.ht._Node** _Ptr, std.ht._Node** _Val)
	{
		std.ht._Node** slot = (std.ht._Node**)PlacementNew(8uL, _Ptr);
		if (slot != null)
		{
			*(long*)slot = *(long*)_Val;
		}
	}

	internal static unsafe void gle(std.hu* self, std.ht._Node** _Ptr, std.ht._Node** _Val)
	{
		gld(_Ptr, _Val);
	}

	internal static unsafe std.hi* glc(std.hi* self)
	{
		return self;
	}

	internal static unsafe void glk(std.hq* self)
	{
		glj((std.hp*)self);
	}

	internal static unsafe void gll(std.ht* self)
	{
		glk((std.hq*)self);
	}

	internal static unsafe void glm(std.hv* self)
	{
		gll((std.ht*)self);
	}

	internal static unsafe void gln(std.hw* self)
	{
		glm((std.hv*)self);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool glq(std.bl.const_iterator* self, std.bl.const_iterator* _Right)
	{
		return !gml(self, _Right);
	}

	internal static unsafe void* gls(std.ht._Node* self, uint flags)
	{
		// Same pattern as DestroyRequestHandlerSharedPtrAndMaybeFree, with glr run first.
		glr(self);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self);
		}
		return self;
	}

	internal static unsafe void glt(std.ht._Node* _Ptr)
	{
		// Flag 0 means glr tears the node down but gls does not free it, so its memory has to be
		// released separately.
		gls(_Ptr, 0u);
	}

	internal static unsafe void glu(std.hs* self, std.ht._Node* _Ptr)
	{
		glt(_Ptr);
	}

	internal static unsafe void gly(std.ht._Node** _Ptr)
	{
	}

	internal static unsafe void glz(std.hu* self, std.ht._Node** _Ptr)
	{
		gly(_Ptr);
	}

	internal static unsafe void gmc(std.hx* self)
	{
		gmb((std.bl*)self);
	}

	internal static unsafe std.bl.iterator* gmf(std.bl* self, std.bl.iterator* result, uint* _Keyval)
	{
		gnn(result, gme(self, _Keyval), self);
		return result;
	}

	internal static unsafe std.ht._Node* gmi(std.ht._Node* _Pnode)
	{
		while (*gne(*(long*)gng(_Pnode)) == 0)
		{
			_Pnode = (std.ht._Node*)(*(long*)gng(_Pnode));
		}
		return _Pnode;
	}

	internal static unsafe std.bl.const_iterator* glw(std.bl.const_iterator* self)
	{
		gmj(self);
		return self;
	}

	internal static unsafe std.bl.iterator* gmm(std.bl* self, std.bl.iterator* result)
	{
		gnn(result, (std.ht._Node*)(*(long*)gnb(self)), self);
		return result;
	}

	internal static unsafe std.ht._Node* gmn(std.ht._Node* _Pnode)
	{
		while (*gne(*(long*)gnf(_Pnode)) == 0)
		{
			_Pnode = (std.ht._Node*)(*(long*)gnf(_Pnode));
		}
		return _Pnode;
	}

	internal static unsafe std.bl.const_iterator* gmp(std.bl.const_iterator* self)
	{
		gmo(self);
		return self;
	}

	internal static unsafe std.bl.iterator* gmq(std.bl.iterator* self)
	{
		gmp((std.bl.const_iterator*)self);
		return self;
	}

	internal static unsafe uint* gmr(std.hy* _Val)
	{
		return (uint*)_Val;
	}

	internal static unsafe uint* gms(std.ht._Node* _Pnode)
	{
		uint* return_value = gmr(gpe(_Pnode));
		return return_value;
	}

	internal static unsafe ulong gmu(std.hi* self)
	{
		ulong result_8;
		if (256204778801521550uL > 0uL)
		{
			result_8 = 256204778801521550uL;
		}
		else
		{
			result_8 = 1uL;
		}
		return result_8;
	}

	internal static unsafe std.ht._Node* gmx(std.hs* self, ulong _Count)
	{
		std.ht._Node* return_value = gmw(_Count, 0L);
		return return_value;
	}

	internal static unsafe void gna(std.hs* self, std.ht._Node* _Ptr, ulong __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe std.ht._Node** gng(std.ht._Node* _Pnode)
	{
		return (std.ht._Node**)_Pnode;
	}

	internal static unsafe std.hz* gnl(std.hz* self)
	{
		ConstructIteratorBaseAux((std._Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe std.ia* gnm(std.ia* self)
	{
		gnl((std.hz*)self);
		return self;
	}

	internal static unsafe std.bl.iterator* gnn(std.bl.iterator* self, std.ht._Node* _Pnode, std.bl* _Plist)
	{
		gmg((std.bl.const_iterator*)self, _Pnode, _Plist);
		return self;
	}

	internal static unsafe std.br* gns(std.bp* self, std.br* other)
	{
		// Ignores self and returns other.
		std.br* result = other;
		return result;
	}

	internal static unsafe std.il* gnw(std.il* self, std.il* other)
	{
		gnv((std.bp*)self, (std.bp*)other);
		return self;
	}

	internal static unsafe std.gz* gnx(std.gz* self, std.ic* other)
	{
		return self;
	}

	internal static unsafe std.ip* goa(std.ip* self, std.ic* other)
	{
		return self;
	}

	internal static unsafe std.iq* goc(std.iq* self, std.ic* other)
	{
		return self;
	}

	internal static unsafe std.ic* gof(std.ic* self, std.ic* other)
	{
		return self;
	}

	internal static unsafe void gog(std.ik._Node** _Ptr, std.ik._Node** _Val)
	{
		std.ik._Node** slot = (std.ik._Node**)PlacementNew(8uL, _Ptr);
		if (slot != null)
		{
			*(long*)slot = *(long*)_Val;
		}
	}

	internal static unsafe void goh(std.iq* self, std.ik._Node** _Ptr, std.ik._Node** _Val)
	{
		gog(_Ptr, _Val);
	}

	internal static unsafe std.ic* gof(std.ic* self)
	{
		return self;
	}

	internal static unsafe void gol(std.io* self)
	{
		gok((std.im*)self);
	}

	internal static unsafe void gom(std.ik* self)
	{
		gol((std.io*)self);
	}

	internal static unsafe void gon(std.ir* self)
	{
		gom((std.ik*)self);
	}

	internal static unsafe void goo(std.it* self)
	{
		gon((std.ir*)self);
	}

	internal static unsafe void gor(std.ik._Node* _Ptr)
	{
	}

	internal static unsafe void gos(std.ip* self, std.ik._Node* _Ptr)
	{
		gor(_Ptr);
	}

	internal static unsafe std.ik._Node* gou(std.ik._Node* _Pnode)
	{
		while (*gqh(*(long*)gqj(_Pnode)) == 0)
		{
			_Pnode = (std.ik._Node*)(*(long*)gqj(_Pnode));
		}
		return _Pnode;
	}

	internal static unsafe std.bp.const_iterator* gow(std.bp.const_iterator* self)
	{
		gov(self);
		return self;
	}

	internal static unsafe void goy(std.ik._Node** _Ptr)
	{
	}

	internal static unsafe void goz(std.iq* self, std.ik._Node** _Ptr)
	{
		goy(_Ptr);
	}

	internal static unsafe void gpc(std.il* self)
	{
		gpb((std.bp*)self);
	}

	internal static unsafe std.hy* gpg(std.bl.iterator* self)
	{
		std.hy* return_value = gpf((std.bl.const_iterator*)self);
		return return_value;
	}

	internal static unsafe std.bp.iterator* gpj(std.bp* self, std.bp.iterator* result, uint* _Keyval)
	{
		gqr(result, gpi(self, _Keyval), self);
		return result;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool gpl(std.bp.const_iterator* self, std.bp.const_iterator* _Right)
	{
		return !gpn(self, _Right);
	}
}
