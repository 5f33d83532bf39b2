using System;

using std;
using ATL;
using boost;

using tsDateTime;
using common_res;

using ITS_tsudfcom;
using ITS_qmStorage;

using PowerLanguage;
using PowerLanguage.PLDataLoader.Native;
using PowerLanguage.PLDataLoader.Native.details;

unsafe partial class Module1
{
    /// <summary>
    /// Turns a CRT errno into a thrown COM error and passes the errno back. 0 and 80 (STRUNCATE) do
    /// not throw. 22 and 34 (EINVAL, ERANGE) throw E_INVALIDARG, 12 (ENOMEM) throws E_OUTOFMEMORY,
    /// and any other value throws E_FAIL.
    /// </summary>
    internal static int ThrowOnCrtError(int nError)
    {
        int xxa = nError;
        if (xxa == 0 || xxa == 80)
        {
        }
        else
        {
            if (xxa == 22 || xxa == 34)
            {
                AtlThrow(-2147024809);
            }
            else if (xxa == 12)
            {
                AtlThrow(-2147024882);
            }
            else
            {
                AtlThrow(-2147467259);
            }
        }

        int xxb = nError;
        return xxb;
    }
    internal static unsafe int wmemcpy_s(char* _S1, ulong _N1, char* _S2, ulong _N)
    {
        // Lengths are counts of 2-byte chars, so both sizes are doubled into byte counts.
        int xxa = memcpy_s(_S1, _N1 * 2, _S2, _N * 2);
        return xxa;
    }
    internal static unsafe void CopyWideCharsChecked(char* _S1, ulong _N1, char* _S2, ulong _N)
    {
        ThrowOnCrtError(wmemcpy_s(_S1, _N1, _S2, _N));
    }
    internal static unsafe void CopySimpleStringChars(char* pszDest, int nDestLength, char* pszSrc, int nSrcLength)
    {
        // -1 means a null-terminated source. The +1 makes the copy include the terminator.
        if (nSrcLength == -1)
        {
            nSrcLength = GetWideCharLength(pszSrc) + 1;
        }

        CopyWideCharsChecked(pszDest, (ulong)nDestLength, pszSrc, (ulong)nSrcLength);
    }
    internal static unsafe void ChangeSimpleStringLength(CSimpleStringT* a, int nNewLength)
    {
        SetSimpleStringLength(a, nNewLength);
    }
    internal static unsafe HINSTANCE__* GetCommonResModule(CCommonRes* a)
    {
        // The first 8 bytes of CCommonRes hold the module handle. It is 0 when LoadLibraryW
        // failed.
        HINSTANCE__* xxa = (HINSTANCE__*)*(long*)a;
        return xxa;
    }
    internal static unsafe CCommonRes* LoadCommonResLibrary(CCommonRes* a, char* ResourceFileName)
    {
        *(long*)a = (long)LoadLibraryW(ResourceFileName);
        return a;
    }
    internal static unsafe void FreeCommonResLibrary(CCommonRes* a)
    {
        // Freeing also zeroes the handle, so a second call does nothing.
        if (*(long*)a != 0)
        {
            FreeLibrary((HINSTANCE__*)*(long*)a);
            *(long*)a = 0;
        }
    }
    internal static void ThrowOutOfMemoryError()
    {
        AtlThrow(-2147024882);
    }
    internal static unsafe void CopyWideCharsUnchecked(char* pchDest, ulong nDestLen, char* pchSrc, int nChars)
    {
        memcpy_s(pchDest, nDestLen * 2, pchSrc, (ulong)nChars * 2);
    }
    internal static unsafe void AttachSimpleStringData(CSimpleStringT* a, CStringData* pData)
    {
        *(long*)a = (long)GetStringDataChars(pData);
    }
    internal static unsafe CSimpleStringT* CopySimpleString(CSimpleStringT* a, CSimpleStringT* strSrc)
    {
        {
            CStringData* e = GetSimpleStringData(strSrc);
            CStringData* pData = CloneStringData(e);
            AttachSimpleStringData(a, pData);
            return a;
        }
    }
    internal static unsafe CStringT* CopyCString(CStringT* a, CStringT* strSrc)
    {
        CopySimpleString((CSimpleStringT*)a, (CSimpleStringT*)strSrc);
        return a;
    }
    internal static unsafe CStringData* GetSimpleStringData(CSimpleStringT* a)
    {
        // The CStringData header sits 24 bytes before the character buffer that the string object
        // points to.
        CStringData* xxa = (CStringData*)(*(long*)a - 24);
        return xxa;
    }
    internal static unsafe void DestroySimpleString(CSimpleStringT* a)
    {
        CStringData* pData = GetSimpleStringData(a);
        ReleaseStringData(pData);
    }
    internal static unsafe void DestroyCString(CStringT* a)
    {
        DestroySimpleString((CSimpleStringT*)a);
    }
    internal static unsafe char* GetSimpleStringChars(CSimpleStringT* a)
    {
        char* xxa = (char*)*(long*)a;
        return xxa;
    }
    internal static unsafe _variant_t* CopyAssignVariant(_variant_t* a, tagVARIANT* varSrc)
    {
        ThrowOnFailedHresult(VariantCopy((tagVARIANT*)a, varSrc));
        return a;
    }
    internal static unsafe bool AreBstrsNotEqual(_bstr_t* a, _bstr_t* str)
    {
        return CompareBstrs(a, str) != 0;
    }
    internal static unsafe char** ReleaseAndGetBstrAddress(_bstr_t* a)
    {
        AttachRawBstr(a, 0);
        return GetBstrDataAddress(*(long*)a);
    }
    internal static unsafe char* DuplicateBstrData(_bstr_t.Data_t* a)
    {
        if (*(long*)a != 0)
        {
            // The copy is byte-length based, so embedded nulls and odd byte counts survive. A null
            // source gives null, not an empty string. A failed allocation throws E_OUTOFMEMORY.
            char* bstr = SysAllocStringByteLen(*(long*)a, SysStringByteLen(*(long*)a));
            if (bstr == null)
            {
                _com_issue_error(-2147024882);
            }

            return bstr;
        }
        else
        {
            return null;
        }
    }
    internal static unsafe int CompareBstrs(_bstr_t* a, _bstr_t* str)
    {
        // The same pointer, including both null, compares equal. A null side counts as equal to
        // the other side when GetBstrLength of that side is 0. Otherwise null sorts before non-null, giving
        // -1 or 1.
        if ((long)*(long*)a == (long)*(long*)str)
        {
            return 0;
        }

        if ((long)*(long*)a == 0)
        {
            return GetBstrLength(str) == 0 ? 0 : -1;
        }

        if ((long)*(long*)str == 0)
        {
            return GetBstrLength(a) == 0 ? 0 : 1;
        }

        return CompareBstrDataChars(*(long*)a, *(long*)str);
    }
    internal static unsafe bool AreBstrsEqual(_bstr_t* a, _bstr_t* str)
    {
        return CompareBstrs(a, str) == 0;
    }
    internal static unsafe _variant_t* InitVariantFromCopy(_variant_t* a, _variant_t* varSrc)
    {
        // VariantCopy clears the destination first, so the raw memory must be initialised before
        // copying into it. CopyAssignVariant skips this because its destination is already a live variant.
        VariantInit((tagVARIANT*)a);
        ThrowOnFailedHresult(VariantCopy((tagVARIANT*)a, (tagVARIANT*)varSrc));
        return a;
    }
    internal static unsafe int GetDateTimeDayNumber(SDateTime* a)
    {
        // Integer division truncates toward zero, so a tick value below the offset still gives day
        // 0 instead of -1. The offset is exactly 693593 days of 864000000000 ticks (24 * 3600 *
        // 10^7 at 100 ns). Example: offset + 1.5 days gives 1.
        int xxa = (int)((*(long*)a - 599264352000000000) / 864000000000);
        return xxa;
    }
    internal static unsafe int GetDateTimeDay(SDateTime* a)
    {
        int xxa = GetDateTimeDayNumber(a);
        return xxa;
    }
    internal static unsafe long GetDateTimeTicksOfDay(SDateTime* a, long* from)
    {
        long xxa = *from % 864000000000;
        return xxa;
    }
    internal static unsafe void SetDateTimeDayNumber(SDateTime* a, int aValue)
    {
        *(long*)a = aValue * 864000000000 + 599264352000000000 + GetDateTimeTicksOfDay(a, (long*)a);
    }
    internal static unsafe bool IsShortWithinMonthRange(short* X, EMonth* XMin, EMonth* XMax)
    {
        // Both bounds are inclusive.
        return *X >= *(int*)XMin && *X <= *(int*)XMax;
    }
    internal static unsafe bool IsShortWithinIntRange(short* X, int* XMin, int* XMax)
    {
        return *X >= *XMin && *X <= *XMax;
    }
    internal static unsafe bool IsIntWithinMonthRange(int* X, EMonth* XMin, EMonth* XMax)
    {
        return *X >= *(int*)XMin && *X <= *(int*)XMax;
    }

    internal static bool IsGregorianLeapYear(int aYear)
    {
        // Gregorian rule: 1900 is not a leap year, 2000 is.
        return aYear % 400 == 0 || (aYear % 4 == 0 && aYear % 100 != 0);
    }

    internal static unsafe bool GetDayNumberOfDate(TDate* aDate, int* aDays)
    {
        bool vv = ConvertDateToDayNumber(aDate, aDays);
        return vv;
    }
    internal static unsafe SDateTime* SetDateTimeYearMonthDay(SDateTime* a, int aYear, int aMonth, int aDay)
    {
        SetDateTimeDayNumber(a, GetDayNumberFromDateParts(aDay, aMonth, aYear));
        return a;
    }
    internal static unsafe void SetDateTimeSecondOfDay(SDateTime* a, int aValue)
    {
        // Truncates to midnight, then adds aValue whole seconds at 10^7 ticks each. Example: 3600
        // gives 01:00:00. A value of 86400 or more runs into the following day, and a negative one
        // into the previous day.
        long ticks = *(long*)a / 864000000000 * 864000000000;
        *(long*)a = ticks + aValue * 10000000L;
    }
    internal static unsafe SDateTime* SetDateTimeTimeOfDay(SDateTime* a, int* aTime)
    {
        SetDateTimeSecondOfDay(a, *aTime);
        return a;
    }
    internal static unsafe bool IsIntWithinRange(int* X, int* XMin, int* XMax)
    {
        return *X >= *XMin && *X <= *XMax;
    }
    internal static unsafe SDateTime* SetDateTimeFromParts(SDateTime* a, int aYear, int aMonth, int aDay, int aHour, int aMinute, int aSecond, int aMilisecond)
    {
        SetDateTimeYearMonthDay(a, aYear, aMonth, aDay);
        SetTimeOfDayFromParts(a, aHour, aMinute, aSecond, aMilisecond);
        return a;
    }
    internal static unsafe int TryAddUInt32(uint uAugend, uint uAddend, uint* puResult)
    {
        // Unsigned addition wraps, and a sum smaller than an operand means it overflowed. On
        // overflow the result is left untouched and -1 is returned.
        if (uAugend + uAddend < uAddend)
        {
            return -1;
        }
        *(int*)puResult = (int)(uAugend + uAddend);
        return 0;
    }
    internal static unsafe int TryMultiplyUInt32(uint uMultiplicand, uint uMultiplier, uint* puResult)
    {
        // The product is formed in 64 bits. Example: 65536 * 65536 = 2^32 exceeds UInt32.MaxValue,
        // so it returns -1.
        ulong uintMult = (ulong)uMultiplicand * (ulong)uMultiplier;
        if (uintMult > UInt32.MaxValue)
        {
            return -1;
        }
        *puResult = (uint)uintMult;
        return 0;
    }
    internal static unsafe by_data_feed* InitDataFeedKeyFromString(by_data_feed* a, String data_feed)
    {
        InitBstrFromString((_bstr_t*)a, data_feed);
        return a;
    }
    internal static unsafe void DestroyDataFeedKey(by_data_feed* a)
    {
        DestroyBstr((_bstr_t*)a);
    }
    internal static unsafe void DestroyDataFeedNameAndCategoryKey(by_df_and_name_and_category* a)
    {
        DestroyDataFeedAndNameKey((by_df_and_name*)a);
    }
    internal static unsafe int QueryInterfaceOfSink(sink* a, _GUID* iid, void** ppvObject)
    {
        int xxa = QueryComObjectRootInterface(a, GetSinkComMap(), iid, ppvObject);
        return xxa;
    }
    internal static unsafe int ibc(sink* a)
    {
        int xxa = 0;
        return xxa;
    }
    internal static unsafe void ibd(sink* a)
    {
    }
    internal static unsafe void DestroyExchangeMap(vw* a)
    {
        ReleaseExchangeMap((std.ExchangeMap*)a);
    }
    internal static unsafe void ibk(vx* a)
    {
        idr((std.vs*)a);
    }
    internal static unsafe void ibl(vy* a)
    {
        idv((std.vu*)a);
    }
    internal static DateTime ConvertDayNumberToDateTime(int Source)
    {
        // The whole day count becomes midnight of that day. FromOADate throws ArgumentException
        // outside its accepted range.
        DateTime xxa = DateTime.FromOADate(Source);
        return xxa;
    }

    internal static unsafe by_data_feed* CopyDataFeedKey(by_data_feed* a, by_data_feed* b)
    {
        InitBstrFromCopy((_bstr_t*)a, (_bstr_t*)b);
        return a;
    }

    internal static unsafe void DestroySymbolStorage(CSymbolStorageImpl* a)
    {
        iby(a);
        ibz(a);
        DestroySymbolStorageExchangeMap(a);
        DestroySymbolStorageSymbolInfos(a);
    }
    internal static unsafe int FindExchangeIdWithUndefFallback(CSymbolStorageImpl* a, String exchange)
    {
        // A result of 0 means the exchange was not found, so the lookup is retried under "UNDEF".
        // The second result is returned even if it is also 0.
        int rslt = FindExchangeIdByName(a, exchange);
        if (rslt == 0)
        {
            rslt = FindExchangeIdByName(a, "UNDEF");
        }
        return rslt;
    }
    internal static unsafe bool AreDoublesNearlyEqual(double* _1, double* _2)
    {
        // The tolerance is absolute, not relative, so large values must match almost exactly.
        return fabs(*_1 - *_2) <= 1E-12;
    }
    internal static unsafe TablePtr* InitEmptyTablePtr(TablePtr* a)
    {
        {
            *(long*)a = 0;
            return a;
        }
    }
    internal static unsafe TablePtr* CopyTablePtr(TablePtr* a, TablePtr* cp)
    {
        *(long*)a = *(long*)cp;
        AddRefTablePtr(a);
        return a;
    }
    internal static unsafe TablePtr* InitTablePtrFromClsid(TablePtr* a, _GUID* clsid, IUnknown* pOuter, uint dwClsContext)
    {
        *(long*)a = 0;
        // The pointer is zeroed first, so it stays null when creation fails. E_NOINTERFACE is let
        // through without throwing, and every other failing HRESULT throws.
        int hr = CreateTablePtrInstance(a, clsid, pOuter, dwClsContext);
        if (hr < 0 && hr != -2147467262)
        {
            _com_issue_error(hr);
        }
        return a;
    }
    internal static unsafe ItsTable* GetTablePtrValue(TablePtr* a)
    {
        ItsTable* xxa = (ItsTable*)*(long*)a;
        return xxa;
    }
    internal static unsafe int GetDispatchTypeInfoCount(mi* a, uint* pctinfo)
    {
        // A null out parameter returns E_POINTER. Otherwise exactly one type info is reported.
        if (pctinfo == null)
        {
            return -2147467261;
        }
        *pctinfo = 1;
        return 0;
    }
    internal static unsafe QmStoragePtr* InitQmStoragePtrFromClsid(QmStoragePtr* a, _GUID* clsid, IUnknown* pOuter, uint dwClsContext)
    {
        *(long*)a = 0;
        // Same rule as the ItsTable wrapper: every failure except E_NOINTERFACE throws, and the
        // pointer starts out null.
        int hr = CreateQmStoragePtrInstance(a, clsid, pOuter, dwClsContext);
        if (hr < 0 && hr != -2147467262)
        {
            _com_issue_error(hr);
        }
        return a;
    }
    internal static unsafe IqmStorage* GetQmStoragePtrChecked(QmStoragePtr* a)
    {
        // Dereferencing an empty smart pointer throws E_POINTER instead of returning null. GetTablePtrValue,
        // GetRequestPtrValue and GetDispatchPtrValue return the raw value unchecked.
        if (*(long*)a == 0)
        {
            _com_issue_error(-2147467261);
        }
        IqmStorage* xxa = *(IqmStorage**)a;
        return xxa;
    }
    internal static unsafe SinkIntrusivePtr* InitEmptySinkIntrusivePtr(SinkIntrusivePtr* a)
    {
        *(long*)a = 0;
        return a;
    }
    internal static unsafe void DestroySinkIntrusivePtr(SinkIntrusivePtr* a)
    {
        // Releases the held reference but leaves the stored pointer in place.
        if (*(long*)a != 0)
        {
            ReleaseSinkComObject(*(long*)a);
        }
    }
    internal static unsafe sink* idd(SinkIntrusivePtr* a)
    {
        {
            sink* xxa = (sink*)*(long*)a;
            return xxa;
        }
    }
    internal static unsafe sink* ide(SinkIntrusivePtr* a)
    {
        sink* xxa = (sink*)*(long*)a;
        return xxa;
    }
    internal static unsafe std.ExchangeMap.iterator* BeginExchangeMapIterator(std.ExchangeMap* a, std.ExchangeMap.iterator* b)
    {
        InitExchangeMapIterator(b, (std.wq._Node*)*(long*)GetExchangeMapHead(a), a);
        return b;
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe SymbolsStorageCallbackHandle* AllocateSymbolsStorageCallbackHandle(SymbolsStorageCallbackHandle* a)
    {
        // Allocating with a null target creates a normal (strong) handle with no object yet. The
        // handle is stored as a raw long, so the struct must be released with FreeSymbolsStorageCallbackHandle exactly once.
        // Freeing twice throws InvalidOperationException.
        IntPtr t = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)a = (long)t;
        return a;
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeSymbolsStorageCallbackHandle(SymbolsStorageCallbackHandle* a)
    {
        IntPtr t = new IntPtr(*(long*)a);
        ((System.Runtime.InteropServices.GCHandle)t).Free();
        *(long*)a = 0;
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe SymbolsStorageCallbackHandle* SetSymbolsStorageCallbackTarget(SymbolsStorageCallbackHandle* a, PowerLanguage.ISymbolsStorageCallback t)
    {
        SymbolsStorageCallbackHandle* rslt;
        {
            IntPtr xt = new IntPtr(*(long*)a);
            System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)xt;
            // The strong handle keeps the callback reachable for the garbage collector until the
            // target is replaced or the handle is freed.
            handle.Target = t;
            rslt = a;
        }
        return rslt;
    }
    internal static unsafe PowerLanguage.ISymbolsStorageCallback GetSymbolsStorageCallbackTarget(SymbolsStorageCallbackHandle* a)
    {
        PowerLanguage.ISymbolsStorageCallback rslt;
        {
            IntPtr xt = new IntPtr(*(long*)a);
            PowerLanguage.ISymbolsStorageCallback target = (PowerLanguage.ISymbolsStorageCallback)((System.Runtime.InteropServices.GCHandle)xt).Target;
            rslt = target;
        }
        return rslt;
    }
    internal static unsafe wd* GetExchangeMapConstIteratorValue(std.ExchangeMap.const_iterator* a)
    {
        wd* xxa = GetExchangeMapIteratorNodeValue(a);
        return xxa;
    }
    internal static unsafe std.ExchangeMap.const_iterator* DecrementExchangeMapConstIterator(std.ExchangeMap.const_iterator* a)
    {
        StepExchangeMapIteratorBackward(a);
        return a;
    }
    internal static unsafe bool IsNotEqualExchangeMapIterator(std.ExchangeMap.const_iterator* a, std.ExchangeMap.const_iterator* _Right)
    {
        return !AreEqualExchangeMapIterators(a, _Right);
    }
    internal static unsafe void DestroyStorageNotifyPtr(StorageNotifyPtr* a)
    {
        ReleaseStorageNotifyPtr(a);
    }
    internal static unsafe IqmStorageNotify* GetStorageNotifyPtrChecked(StorageNotifyPtr* a)
    {
        if (*(long*)a == 0)
        {
            _com_issue_error(-2147467261);
        }
        IqmStorageNotify* xxa = *(IqmStorageNotify**)a;
        return xxa;
    }

    internal static unsafe void DestroyDispatchPtr(DispatchPtr* a)
    {
        ReleaseDispatchPtr(a);
    }
    internal static unsafe IDispatch* GetDispatchPtrValue(DispatchPtr* a)
    {
        IDispatch* xxa = *(IDispatch**)a;
        return xxa;
    }
    internal static unsafe RequestPtr* InitRequestPtrFromClsid(RequestPtr* a, _GUID* clsid, IUnknown* pOuter, uint dwClsContext)
    {
        *(long*)a = 0;
        int hr = CreateRequestPtrInstance(a, clsid, pOuter, dwClsContext);
        if (hr < 0 && hr != -2147467262)
        {
            _com_issue_error(hr);
        }
        return a;
    }
    internal static unsafe void DestroyRequestPtr(RequestPtr* a)
    {
        ReleaseRequestPtr(a);
    }
    internal static unsafe ItsRequest* GetRequestPtrValue(RequestPtr* a)
    {
        ItsRequest* xxa = (ItsRequest*)*(long*)a;
        return xxa;
    }
    internal static unsafe ItsRequest* GetRequestPtrChecked(RequestPtr* a)
    {
        if (*(long*)a == 0)
        {
            _com_issue_error(-2147467261);
        }
        ItsRequest* xxa = (ItsRequest*)*(long*)a;
        return xxa;
    }
    internal static unsafe void DestroyDictionaryPtr(DictionaryPtr* a)
    {
        ReleaseDictionaryPtr(a);
    }
    internal static unsafe IqmDictionary* GetDictionaryPtrChecked(DictionaryPtr* a)
    {
        if (*(long*)a == 0)
        {
            _com_issue_error(-2147467261);
        }
        IqmDictionary* xxa = *(IqmDictionary**)a;
        return xxa;
    }
    internal static unsafe void DestroyExpirationCalculatorPtr(ExpirationCalculatorPtr* a)
    {
        ReleaseExpirationCalculatorPtr(a);
    }
    internal static unsafe IqmExpirationDateCalculator* GetExpirationCalculatorPtrChecked(ExpirationCalculatorPtr* a)
    {
        if (*(long*)a == 0)
        {
            _com_issue_error(-2147467261);
        }
        IqmExpirationDateCalculator* xxa = *(IqmExpirationDateCalculator**)a;
        return xxa;
    }
    internal static unsafe void DestroyRawSymbolInfoVectorValueBase(std.wj* a)
    {
        ReleaseRawSymbolInfoVectorAux((std.ww*)a);
    }
    internal static unsafe void DestroyExchangeMapValueBase(std.wk* a)
    {
        DestroyExchangeMapPointerBase((std.wn*)a);
    }
    internal static unsafe void iet(std.wl* a)
    {
        iew((std.wo*)a);
    }
    internal static unsafe void ieu(std.wm* a)
    {
        iex((std.wp*)a);
    }
    internal static unsafe void DestroyExchangeMapPointerBase(std.wn* a)
    {
        DestroyExchangeMapNodeBase((std.wq*)a);
    }
    internal static unsafe void iew(std.wo* a)
    {
        iez((std.wr*)a);
    }
    internal static unsafe void iex(std.wp* a)
    {
        ifa((std.ws*)a);
    }
    internal static unsafe void DestroyExchangeMapNodeBase(std.wq* a)
    {
        DestroyExchangeMapTraits((std.wt*)a);
    }
    internal static unsafe void iez(std.wr* a)
    {
        ifc((std.wu*)a);
    }
    internal static unsafe void ifa(std.ws* a)
    {
        ifd((std.wv*)a);
    }
    internal static unsafe void DestroyExchangeMapTraits(std.wt* a)
    {
        ReleaseExchangeMapAux((std.xe*)a);
    }
    internal static unsafe void ifc(std.wu* a)
    {
        igm((std.xn*)a);
    }
    internal static unsafe void ifd(std.wv* a)
    {
        igw((std.xw*)a);
    }
    internal static unsafe SinkIntrusivePtr* InitSinkIntrusivePtr(SinkIntrusivePtr* a, sink* p, bool add_ref)
    {
        *(long*)a = (long)p;
        // When add_ref is false the wrapper takes over a reference the caller already holds, so
        // the count is not raised twice.
        if (*(long*)a != 0 && add_ref)
        {
            AddRefSinkComObject(*(long*)a);
        }
        return a;
    }
    internal static unsafe std.wg* InitRawSymbolInfoAllocator(std.wg* a)
    {
        return a;
    }
    internal static unsafe std.wg* CopyRawSymbolInfoAllocator(std.wg* a, std.wg* b)
    {
        return a;
    }
    internal static unsafe int* GetExchangeMapNodeKey(std.wq._Node* _Pnode)
    {
        int* xxa = GetExchangeMapValueKey(GetExchangeMapNodeValue(_Pnode));
        return xxa;
    }
    internal static unsafe std.ExchangeMap.iterator* FindLowerBoundInExchangeMap(std.ExchangeMap* a, std.ExchangeMap.iterator* b, int* _Keyval)
    {
        InitExchangeMapIterator(b, FindExchangeMapLowerBoundNode(a, _Keyval), a);
        return b;
    }
    internal static unsafe std.wx* InitExchangeMapAllocator(std.wx* a)
    {
        return a;
    }
    internal static unsafe int* ige(std.wr._Node* _Pnode)
    {
        int* xxa = ijt(iji(_Pnode));
        return xxa;
    }
    internal static unsafe std.vs.iterator* igk(std.vs* a, std.vs.iterator* b, int* _Keyval)
    {
        iku(b, ijq(a, _Keyval), a);
        return b;
    }
    internal static unsafe std.xf* ign(std.xf* a)
    {
        return a;
    }
    internal static unsafe int* igo(std.ws._Node* _Pnode)
    {
        int* xxa = ikl(ika(_Pnode));
        return xxa;
    }
    internal static unsafe std.vu.iterator* igu(std.vu* a, std.vu.iterator* b, int* _Keyval)
    {
        ikz(b, iki(a, _Keyval), a);
        return b;
    }
    internal static unsafe std.xo* igx(std.xo* a)
    {
        return a;
    }
    internal static unsafe std.ExchangeMap.iterator* InitExchangeMapIterator(std.ExchangeMap.iterator* a, std.wq._Node* _Pnode, std.ExchangeMap* _Plist)
    {
        InitExchangeMapConstIteratorAt((std.ExchangeMap.const_iterator*)a, _Pnode, _Plist);
        return a;
    }
    internal static unsafe wd* GetExchangeMapIteratorValue(std.ExchangeMap.iterator* a)
    {
        wd* xxa = GetExchangeMapIteratorNodeValue((std.ExchangeMap.const_iterator*)a);
        return xxa;
    }
    internal static unsafe int QuerySinkObjectInterface(xx* a, _GUID* iid, void** ppvObject)
    {
        int xxa = QueryInterfaceOfSink((sink*)a, iid, ppvObject);
        return xxa;
    }
    internal static unsafe xm* ihp(std.vs.iterator* a)
    {
        xm* xxa = ikw((std.vs.const_iterator*)a);
        return xxa;
    }
    internal static unsafe xv* iht(std.vu.iterator* a)
    {
        xv* xxa = ilb((std.vu.const_iterator*)a);
        return xxa;
    }
    internal static unsafe _GUID* GetTableIid()
    {
        _GUID* xxa = GetUuidOfTable();
        return xxa;
    }
    internal static unsafe _GUID* GetQmStorageIid()
    {
        _GUID* xxa = GetUuidOfQmStorage();
        return xxa;
    }

    internal static unsafe SinkIntrusivePtr* CopySinkIntrusivePtr(SinkIntrusivePtr* a, SinkIntrusivePtr* rhs)
    {
        *(long*)a = *(long*)rhs;
        // A copy always adds a reference, so each wrapper owns one count of its own.
        if (*(long*)a != 0)
        {
            AddRefSinkComObject(*(long*)a);
        }
        return a;
    }
    internal static unsafe void SwapSinkIntrusivePtrs(SinkIntrusivePtr* a, SinkIntrusivePtr* rhs)
    {
        // A swap moves ownership without touching either reference count.
        sink* tmp = (sink*)*(long*)a;
        *(long*)a = *(long*)rhs;
        *(long*)rhs = (long)tmp;
    }
    internal static unsafe void DeallocateRawSymbolInfos(std.wg* a, raw_symbol_info* _Ptr, ulong  __unnamed001)
    {
        delete((void*)_Ptr);
    }
    internal static unsafe raw_symbol_info* AllocateRawSymbolInfos(std.wg* a, ulong _Count)
    {
        raw_symbol_info* xxa = AllocateRawSymbolInfoArray(_Count, 0);
        return xxa;
    }
    internal static unsafe std.wq._Node** GetExchangeMapNodeLeftLink(std.wq._Node* _Pnode)
    {
        std.wq._Node** xxa = (std.wq._Node**)_Pnode;
        return xxa;
    }
    internal static unsafe std.sx* GetExchangeMapKeyComparator(std.ExchangeMap* a, std.sx* b)
    {
        return b;
    }
    internal static unsafe std.wq._Node* FindLeftmostExchangeMapNode(std.wq._Node* _Pnode)
    {
        while (*GetExchangeMapNodeIsNil((std.wq._Node**)*GetExchangeMapNodeLeftLink(_Pnode)) == 0)
        {
            _Pnode = (std.wq._Node*)*GetExchangeMapNodeLeftLink(_Pnode);
        }
        return _Pnode;
    }
    internal static unsafe int* GetExchangeMapValueKey(std.wd* _Val)
    {
        int* xxa = (int*)_Val;
        return xxa;
    }
    internal static unsafe std.wx* CopyExchangeMapAllocator(std.wx* a, std.wx* b)
    {
        return a;
    }
    internal static unsafe void DeallocateExchangeMapNode(std.xz* a, std.wq._Node* _Ptr, ulong  __unnamed001)
    {
        delete((void*)_Ptr);
    }
    internal static unsafe void DestroyExchangeMapNodePointer(std.ya* a, std.wq._Node** _Ptr)
    {
        ipx(_Ptr);
    }
    internal static unsafe std.wr._Node** ijf(std.wr._Node* _Pnode)
    {
        std.wr._Node** xxa = (std.wr._Node**)_Pnode;
        return xxa;
    }
    internal static unsafe std.vs.iterator* ijj(std.vs* a, std.vs.iterator* b)
    {
        iku(b, (std.wr._Node*)*(long*)imc(a), a);
        return b;
    }
    internal static unsafe std.sx* ijl(std.vs* a, std.sx* b)
    {
        return b;
    }
    internal static unsafe int* ijt(std.xm* _Val)
    {
        int* xxa = (int*)_Val;
        return xxa;
    }
    internal static unsafe std.xf* ign(std.xf* a, std.xf* b)
    {
        return a;
    }
    internal static unsafe void iju(std.yc* a, std.wr._Node* _Ptr, ulong  __unnamed001)
    {
        delete((void*)_Ptr);
    }
    internal static unsafe void ijv(std.yd* a, std.wr._Node** _Ptr)
    {
        ipy(_Ptr);
    }
    internal static unsafe std.ws._Node** ijx(std.ws._Node* _Pnode)
    {
        std.ws._Node** xxa = (std.ws._Node**)_Pnode;
        return xxa;
    }
    internal static unsafe std.vu.iterator* ikb(std.vu* a, std.vu.iterator* b)
    {
        ikz(b, (std.ws._Node*)*(long*)imo(a), a);
        return b;
    }
    internal static unsafe std.sx* ikd(std.vu* a, std.sx* b)
    {
        return b;
    }
    internal static unsafe int* ikl(std.xv* _Val)
    {
        int* xxa = (int*)_Val;
        return xxa;
    }
    internal static unsafe std.xo* igx(std.xo* a, std.xo* b)
    {
        return a;
    }
    internal static unsafe void ikm(std.yf* a, std.ws._Node* _Ptr, ulong  __unnamed001)
    {
        delete((void*)_Ptr);
    }
    internal static unsafe void ikn(std.yg* a, std.ws._Node** _Ptr)
    {
        ipz(_Ptr);
    }
    internal static unsafe std.ExchangeMap.const_iterator* IncrementExchangeMapConstIterator(std.ExchangeMap.const_iterator* a)
    {
        StepExchangeMapIteratorForward(a);
        return a;
    }
    internal static unsafe _GUID* GetRequestIid()
    {
        _GUID* xxa = GetUuidOfRequest();
        return xxa;
    }
    internal static unsafe std.vv* InitRawSymbolInfoVectorIterator(std.vv* a, raw_symbol_info* _Ptr, std._Container_base_aux
        * _Pvector)
    {
        InitRawSymbolInfoVectorConstIteratorAt((std.vq*)a, _Ptr, _Pvector);
        return a;
    }
    internal static unsafe std.vs.iterator* iku(std.vs.iterator* a, std.wr._Node* _Pnode, std.vs*
        _Plist)
    {
        ikv((std.vs.const_iterator*)a, _Pnode, _Plist);
        return a;
    }
    internal static unsafe std.vs.const_iterator* ikx(std.vs.const_iterator* a)
    {
        ine(a);
        return a;
    }
    internal static unsafe std.vs.const_iterator* iky(std.vs.const_iterator* a)
    {
        ind(a);
        return a;
    }
    internal static unsafe std.vu.iterator* ikz(std.vu.iterator* a, std.ws._Node* _Pnode, std.vu*
        _Plist)
    {
        ila((std.vu.const_iterator*)a, _Pnode, _Plist);
        return a;
    }
    internal static unsafe std.vu.const_iterator* ilc(std.vu.const_iterator* a)
    {
        ini(a);
        return a;
    }
    internal static unsafe std.vu.const_iterator* ild(std.vu.const_iterator* a)
    {
        inh(a);
        return a;
    }
    internal static unsafe std.yh* ile(std.yh* a)
    {
        ilh((std.yk*)a);
        return a;
    }
    internal static unsafe std.yi* ilf(std.yi* a)
    {
        ili((std.yl*)a);
        return a;
    }
    internal static unsafe std.yj* ilg(std.yj* a)
    {
        ilj((std.ym*)a);
        return a;
    }
    internal static unsafe std.yk* ilh(std.yk* a)
    {
        ConstructIteratorBaseAux((std._Iterator_base_aux*)a);
        return a;
    }
    internal static unsafe std.yl* ili(std.yl* a)
    {
        ConstructIteratorBaseAux((std._Iterator_base_aux*)a);
        return a;
    }
    internal static unsafe std.ym* ilj(std.ym* a)
    {
        ConstructIteratorBaseAux((std._Iterator_base_aux*)a);
        return a;
    }
    internal static unsafe System.UInt64 MaxSizeRawSymbolInfoAllocator(std.wg* a)
    {
        System.UInt64 rslt = 192153584101141162;
        return (0 < rslt ? rslt : (System.UInt64)1);
    }
    internal static unsafe std.wq._Node* FindRightmostExchangeMapNode(std.wq._Node* _Pnode)
    {
        while (*GetExchangeMapNodeIsNil((std.wq._Node**)*GetExchangeMapNodeRightLink(_Pnode)) == 0)
        {
            _Pnode = (std.wq._Node*)*GetExchangeMapNodeRightLink(_Pnode);
        }
        return _Pnode;
    }
    internal static unsafe std.wr._Node* ime(std.wr._Node* _Pnode)
    {
        while (*ije((std.wr._Node**)*ijh(_Pnode)) == 0)
        {
            _Pnode = (std.wr._Node*)*ijh(_Pnode);
        }
        return _Pnode;
    }
    internal static unsafe std.wr._Node* imf(std.wr._Node* _Pnode)
    {
        while (*ije((std.wr._Node**)*ijf(_Pnode)) == 0)
        {
            _Pnode = (std.wr._Node*)*ijf(_Pnode);
        }
        return _Pnode;
    }
    internal static unsafe std.ws._Node* imq(std.ws._Node* _Pnode)
    {
        while (*ijw((std.ws._Node**)*ijz(_Pnode)) == 0)
        {
            _Pnode = (std.ws._Node*)*ijz(_Pnode);
        }
        return _Pnode;
    }
    internal static unsafe std.ws._Node* imr(std.ws._Node* _Pnode)
    {
        while (*ijw((std.ws._Node**)*ijx(_Pnode)) == 0)
        {
            _Pnode = (std.ws._Node*)*ijx(_Pnode);
        }
        return _Pnode;
    }
    internal static unsafe std.ExchangeMap.iterator* IncrementExchangeMapIterator(std.ExchangeMap.iterator* a)
    {
        IncrementExchangeMapConstIterator((std.ExchangeMap.const_iterator*)a);
        return a;
    }
}
