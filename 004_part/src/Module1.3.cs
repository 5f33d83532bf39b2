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
    internal static int hxq(int nError)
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
    internal static unsafe void hxr(char* _S1, ulong _N1, char* _S2, ulong _N)
    {
        hxq(wmemcpy_s(_S1, _N1, _S2, _N));
    }
    internal static unsafe void hxs(char* pszDest, int nDestLength, char* pszSrc, int nSrcLength)
    {
        // -1 means a null-terminated source. The +1 makes the copy include the terminator.
        if (nSrcLength == -1)
        {
            nSrcLength = hxj(pszSrc) + 1;
        }

        hxr(pszDest, (ulong)nDestLength, pszSrc, (ulong)nSrcLength);
    }
    internal static unsafe void hxu(tw* a, int nNewLength)
    {
        hxt(a, nNewLength);
    }
    internal static unsafe HINSTANCE__* hxw(CCommonRes* a)
    {
        // The first 8 bytes of CCommonRes hold the module handle. It is 0 when LoadLibraryW
        // failed.
        HINSTANCE__* xxa = (HINSTANCE__*)*(long*)a;
        return xxa;
    }
    internal static unsafe CCommonRes* hxx(CCommonRes* a, char* ResourceFileName)
    {
        *(long*)a = (long)LoadLibraryW(ResourceFileName);
        return a;
    }
    internal static unsafe void hxy(CCommonRes* a)
    {
        // Freeing also zeroes the handle, so a second call does nothing.
        if (*(long*)a != 0)
        {
            FreeLibrary((HINSTANCE__*)*(long*)a);
            *(long*)a = 0;
        }
    }
    internal static void hyd()
    {
        AtlThrow(-2147024882);
    }
    internal static unsafe void hye(char* pchDest, ulong nDestLen, char* pchSrc, int nChars)
    {
        memcpy_s(pchDest, nDestLen * 2, pchSrc, (ulong)nChars * 2);
    }
    internal static unsafe void hyh(tw* a, CStringData* pData)
    {
        *(long*)a = (long)hyg(pData);
    }
    internal static unsafe tw* hxe(tw* a, tw* strSrc)
    {
        {
            CStringData* e = hyj(strSrc);
            CStringData* pData = hyf(e);
            hyh(a, pData);
            return a;
        }
    }
    internal static unsafe ty* hxg(ty* a, ty* strSrc)
    {
        hxe((tw*)a, (tw*)strSrc);
        return a;
    }
    internal static unsafe CStringData* hyj(tw* a)
    {
        // The CStringData header sits 24 bytes before the character buffer that the string object
        // points to.
        CStringData* xxa = (CStringData*)(*(long*)a - 24);
        return xxa;
    }
    internal static unsafe void hyl(tw* a)
    {
        CStringData* pData = hyj(a);
        hyk(pData);
    }
    internal static unsafe void hym(ty* a)
    {
        hyl((tw*)a);
    }
    internal static unsafe char* hyo(tw* a)
    {
        char* xxa = (char*)*(long*)a;
        return xxa;
    }
    internal static unsafe _variant_t* hyp(_variant_t* a, tagVARIANT* varSrc)
    {
        gen(VariantCopy((tagVARIANT*)a, varSrc));
        return a;
    }
    internal static unsafe bool hyq(_bstr_t* a, _bstr_t* str)
    {
        return hyv(a, str) != 0;
    }
    internal static unsafe char** hyr(_bstr_t* a)
    {
        hyx(a, 0);
        return hax(*(long*)a);
    }
    internal static unsafe char* hys(_bstr_t.Data_t* a)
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
    internal static unsafe int hyv(_bstr_t* a, _bstr_t* str)
    {
        // The same pointer, including both null, compares equal. A null side counts as equal to
        // the other side when ggv of that side is 0. Otherwise null sorts before non-null, giving
        // -1 or 1.
        if ((long)*(long*)a == (long)*(long*)str)
        {
            return 0;
        }

        if ((long)*(long*)a == 0)
        {
            return ggv(str) == 0 ? 0 : -1;
        }

        if ((long)*(long*)str == 0)
        {
            return ggv(a) == 0 ? 0 : 1;
        }

        return hyu(*(long*)a, *(long*)str);
    }
    internal static unsafe bool hyw(_bstr_t* a, _bstr_t* str)
    {
        return hyv(a, str) == 0;
    }
    internal static unsafe _variant_t* gfn(_variant_t* a, _variant_t* varSrc)
    {
        // VariantCopy clears the destination first, so the raw memory must be initialised before
        // copying into it. hyp skips this because its destination is already a live variant.
        VariantInit((tagVARIANT*)a);
        gen(VariantCopy((tagVARIANT*)a, (tagVARIANT*)varSrc));
        return a;
    }
    internal static unsafe int hyz(SDateTime* a)
    {
        // Integer division truncates toward zero, so a tick value below the offset still gives day
        // 0 instead of -1. The offset is exactly 693593 days of 864000000000 ticks (24 * 3600 *
        // 10^7 at 100 ns). Example: offset + 1.5 days gives 1.
        int xxa = (int)((*(long*)a - 599264352000000000) / 864000000000);
        return xxa;
    }
    internal static unsafe int hza(SDateTime* a)
    {
        int xxa = hyz(a);
        return xxa;
    }
    internal static unsafe long hzb(SDateTime* a, long* from)
    {
        long xxa = *from % 864000000000;
        return xxa;
    }
    internal static unsafe void hzc(SDateTime* a, int aValue)
    {
        *(long*)a = aValue * 864000000000 + 599264352000000000 + hzb(a, (long*)a);
    }
    internal static unsafe bool hzd(short* X, EMonth* XMin, EMonth* XMax)
    {
        // Both bounds are inclusive.
        return *X >= *(int*)XMin && *X <= *(int*)XMax;
    }
    internal static unsafe bool hze(short* X, int* XMin, int* XMax)
    {
        return *X >= *XMin && *X <= *XMax;
    }
    internal static unsafe bool hzf(int* X, EMonth* XMin, EMonth* XMax)
    {
        return *X >= *(int*)XMin && *X <= *(int*)XMax;
    }

    internal static bool hzh(int aYear)
    {
        // Gregorian rule: 1900 is not a leap year, 2000 is.
        return aYear % 400 == 0 || (aYear % 4 == 0 && aYear % 100 != 0);
    }

    internal static unsafe bool hzj(TDate* aDate, int* aDays)
    {
        bool vv = hzi(aDate, aDays);
        return vv;
    }
    internal static unsafe SDateTime* hzl(SDateTime* a, int aYear, int aMonth, int aDay)
    {
        hzc(a, hzk(aDay, aMonth, aYear));
        return a;
    }
    internal static unsafe void hzm(SDateTime* a, int aValue)
    {
        // Truncates to midnight, then adds aValue whole seconds at 10^7 ticks each. Example: 3600
        // gives 01:00:00. A value of 86400 or more runs into the following day, and a negative one
        // into the previous day.
        long ticks = *(long*)a / 864000000000 * 864000000000;
        *(long*)a = ticks + aValue * 10000000L;
    }
    internal static unsafe SDateTime* hzn(SDateTime* a, int* aTime)
    {
        hzm(a, *aTime);
        return a;
    }
    internal static unsafe bool hzo(int* X, int* XMin, int* XMax)
    {
        return *X >= *XMin && *X <= *XMax;
    }
    internal static unsafe SDateTime* iad(SDateTime* a, int aYear, int aMonth, int aDay, int aHour, int aMinute, int aSecond, int aMilisecond)
    {
        hzl(a, aYear, aMonth, aDay);
        iac(a, aHour, aMinute, aSecond, aMilisecond);
        return a;
    }
    internal static unsafe int iae(uint uAugend, uint uAddend, uint* puResult)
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
    internal static unsafe int iaf(uint uMultiplicand, uint uMultiplier, uint* puResult)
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
    internal static unsafe by_data_feed* iak(by_data_feed* a, String data_feed)
    {
        hyy((_bstr_t*)a, data_feed);
        return a;
    }
    internal static unsafe void iao(by_data_feed* a)
    {
        haj((_bstr_t*)a);
    }
    internal static unsafe void iau(by_df_and_name_and_category* a)
    {
        iar((by_df_and_name*)a);
    }
    internal static unsafe int iaz(sink* a, _GUID* iid, void** ppvObject)
    {
        int xxa = hqr(a, iba(), iid, ppvObject);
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
    internal static unsafe void ibj(vw* a)
    {
        idl((std.vr*)a);
    }
    internal static unsafe void ibk(vx* a)
    {
        idr((std.vs*)a);
    }
    internal static unsafe void ibl(vy* a)
    {
        idv((std.vu*)a);
    }
    internal static DateTime ibn(int Source)
    {
        // The whole day count becomes midnight of that day. FromOADate throws ArgumentException
        // outside its accepted range.
        DateTime xxa = DateTime.FromOADate(Source);
        return xxa;
    }

    internal static unsafe by_data_feed* iak(by_data_feed* a, by_data_feed* b)
    {
        ggn((_bstr_t*)a, (_bstr_t*)b);
        return a;
    }

    internal static unsafe void ibx(CSymbolStorageImpl* a)
    {
        iby(a);
        ibz(a);
        ica(a);
        icb(a);
    }
    internal static unsafe int icn(CSymbolStorageImpl* a, String exchange)
    {
        // A result of 0 means the exchange was not found, so the lookup is retried under "UNDEF".
        // The second result is returned even if it is also 0.
        int rslt = ico(a, exchange);
        if (rslt == 0)
        {
            rslt = ico(a, "UNDEF");
        }
        return rslt;
    }
    internal static unsafe bool icp(double* _1, double* _2)
    {
        // The tolerance is absolute, not relative, so large values must match almost exactly.
        return fabs(*_1 - *_2) <= 1E-12;
    }
    internal static unsafe mh* ict(mh* a)
    {
        {
            *(long*)a = 0;
            return a;
        }
    }
    internal static unsafe mh* ict(mh* a, mh* cp)
    {
        *(long*)a = *(long*)cp;
        iff(a);
        return a;
    }
    internal static unsafe mh* ict(mh* a, _GUID* clsid, IUnknown* pOuter, uint dwClsContext)
    {
        *(long*)a = 0;
        // The pointer is zeroed first, so it stays null when creation fails. E_NOINTERFACE is let
        // through without throwing, and every other failing HRESULT throws.
        int hr = ife(a, clsid, pOuter, dwClsContext);
        if (hr < 0 && hr != -2147467262)
        {
            _com_issue_error(hr);
        }
        return a;
    }
    internal static unsafe ItsTable* icu(mh* a)
    {
        ItsTable* xxa = (ItsTable*)*(long*)a;
        return xxa;
    }
    internal static unsafe int icv(mi* a, uint* pctinfo)
    {
        // A null out parameter returns E_POINTER. Otherwise exactly one type info is reported.
        if (pctinfo == null)
        {
            return -2147467261;
        }
        *pctinfo = 1;
        return 0;
    }
    internal static unsafe ml* hfe(ml* a, _GUID* clsid, IUnknown* pOuter, uint dwClsContext)
    {
        *(long*)a = 0;
        // Same rule as the ItsTable wrapper: every failure except E_NOINTERFACE throws, and the
        // pointer starts out null.
        int hr = ifh(a, clsid, pOuter, dwClsContext);
        if (hr < 0 && hr != -2147467262)
        {
            _com_issue_error(hr);
        }
        return a;
    }
    internal static unsafe IqmStorage* ida(ml* a)
    {
        // Dereferencing an empty smart pointer throws E_POINTER instead of returning null. icu,
        // iek and ieh return the raw value unchecked.
        if (*(long*)a == 0)
        {
            _com_issue_error(-2147467261);
        }
        IqmStorage* xxa = *(IqmStorage**)a;
        return xxa;
    }
    internal static unsafe wa* idb(wa* a)
    {
        *(long*)a = 0;
        return a;
    }
    internal static unsafe void idc(wa* a)
    {
        // Releases the held reference but leaves the stored pointer in place.
        if (*(long*)a != 0)
        {
            ifg(*(long*)a);
        }
    }
    internal static unsafe sink* idd(wa* a)
    {
        {
            sink* xxa = (sink*)*(long*)a;
            return xxa;
        }
    }
    internal static unsafe sink* ide(wa* a)
    {
        sink* xxa = (sink*)*(long*)a;
        return xxa;
    }
    internal static unsafe std.vr.iterator* idm(std.vr* a, std.vr.iterator* b)
    {
        igy(b, (std.wq._Node*)*(long*)iga(a), a);
        return b;
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe wc* idx(wc* a)
    {
        // Allocating with a null target creates a normal (strong) handle with no object yet. The
        // handle is stored as a raw long, so the struct must be released with idy exactly once.
        // Freeing twice throws InvalidOperationException.
        IntPtr t = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)a = (long)t;
        return a;
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void idy(wc* a)
    {
        IntPtr t = new IntPtr(*(long*)a);
        ((System.Runtime.InteropServices.GCHandle)t).Free();
        *(long*)a = 0;
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe wc* idz(wc* a, PowerLanguage.ISymbolsStorageCallback t)
    {
        wc* rslt;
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
    internal static unsafe PowerLanguage.ISymbolsStorageCallback iea(wc* a)
    {
        PowerLanguage.ISymbolsStorageCallback rslt;
        {
            IntPtr xt = new IntPtr(*(long*)a);
            PowerLanguage.ISymbolsStorageCallback target = (PowerLanguage.ISymbolsStorageCallback)((System.Runtime.InteropServices.GCHandle)xt).Target;
            rslt = target;
        }
        return rslt;
    }
    internal static unsafe wd* ieb(std.vr.const_iterator* a)
    {
        wd* xxa = iha(a);
        return xxa;
    }
    internal static unsafe std.vr.const_iterator* iec(std.vr.const_iterator* a)
    {
        ihc(a);
        return a;
    }
    internal static unsafe bool ied(std.vr.const_iterator* a, std.vr.const_iterator* _Right)
    {
        return !ihb(a, _Right);
    }
    internal static unsafe void iee(mo* a)
    {
        ihf(a);
    }
    internal static unsafe IqmStorageNotify* ief(mo* a)
    {
        if (*(long*)a == 0)
        {
            _com_issue_error(-2147467261);
        }
        IqmStorageNotify* xxa = *(IqmStorageNotify**)a;
        return xxa;
    }

    internal static unsafe void ieg(mp* a)
    {
        ihg(a);
    }
    internal static unsafe IDispatch* ieh(mp* a)
    {
        IDispatch* xxa = *(IDispatch**)a;
        return xxa;
    }
    internal static unsafe mm* iei(mm* a, _GUID* clsid, IUnknown* pOuter, uint dwClsContext)
    {
        *(long*)a = 0;
        int hr = ihh(a, clsid, pOuter, dwClsContext);
        if (hr < 0 && hr != -2147467262)
        {
            _com_issue_error(hr);
        }
        return a;
    }
    internal static unsafe void iej(mm* a)
    {
        ihi(a);
    }
    internal static unsafe ItsRequest* iek(mm* a)
    {
        ItsRequest* xxa = (ItsRequest*)*(long*)a;
        return xxa;
    }
    internal static unsafe ItsRequest* iel(mm* a)
    {
        if (*(long*)a == 0)
        {
            _com_issue_error(-2147467261);
        }
        ItsRequest* xxa = (ItsRequest*)*(long*)a;
        return xxa;
    }
    internal static unsafe void iem(we* a)
    {
        ihj(a);
    }
    internal static unsafe IqmDictionary* ien(we* a)
    {
        if (*(long*)a == 0)
        {
            _com_issue_error(-2147467261);
        }
        IqmDictionary* xxa = *(IqmDictionary**)a;
        return xxa;
    }
    internal static unsafe void ieo(wf* a)
    {
        ihk(a);
    }
    internal static unsafe IqmExpirationDateCalculator* iep(wf* a)
    {
        if (*(long*)a == 0)
        {
            _com_issue_error(-2147467261);
        }
        IqmExpirationDateCalculator* xxa = *(IqmExpirationDateCalculator**)a;
        return xxa;
    }
    internal static unsafe void ieq(std.wj* a)
    {
        ifs((std.ww*)a);
    }
    internal static unsafe void ies(std.wk* a)
    {
        iev((std.wn*)a);
    }
    internal static unsafe void iet(std.wl* a)
    {
        iew((std.wo*)a);
    }
    internal static unsafe void ieu(std.wm* a)
    {
        iex((std.wp*)a);
    }
    internal static unsafe void iev(std.wn* a)
    {
        iey((std.wq*)a);
    }
    internal static unsafe void iew(std.wo* a)
    {
        iez((std.wr*)a);
    }
    internal static unsafe void iex(std.wp* a)
    {
        ifa((std.ws*)a);
    }
    internal static unsafe void iey(std.wq* a)
    {
        ifb((std.wt*)a);
    }
    internal static unsafe void iez(std.wr* a)
    {
        ifc((std.wu*)a);
    }
    internal static unsafe void ifa(std.ws* a)
    {
        ifd((std.wv*)a);
    }
    internal static unsafe void ifb(std.wt* a)
    {
        igc((std.xe*)a);
    }
    internal static unsafe void ifc(std.wu* a)
    {
        igm((std.xn*)a);
    }
    internal static unsafe void ifd(std.wv* a)
    {
        igw((std.xw*)a);
    }
    internal static unsafe wa* idb(wa* a, sink* p, bool add_ref)
    {
        *(long*)a = (long)p;
        // When add_ref is false the wrapper takes over a reference the caller already holds, so
        // the count is not raised twice.
        if (*(long*)a != 0 && add_ref)
        {
            hcz(*(long*)a);
        }
        return a;
    }
    internal static unsafe std.wg* ift(std.wg* a)
    {
        return a;
    }
    internal static unsafe std.wg* ift(std.wg* a, std.wg* b)
    {
        return a;
    }
    internal static unsafe int* ifu(std.wq._Node* _Pnode)
    {
        int* xxa = ijb(iiq(_Pnode));
        return xxa;
    }
    internal static unsafe std.vr.iterator* ifz(std.vr* a, std.vr.iterator* b, int* _Keyval)
    {
        igy(b, iix(a, _Keyval), a);
        return b;
    }
    internal static unsafe std.wx* igd(std.wx* a)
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
    internal static unsafe std.vr.iterator* igy(std.vr.iterator* a, std.wq._Node* _Pnode, std.vr* _Plist)
    {
        iko((std.vr.const_iterator*)a, _Pnode, _Plist);
        return a;
    }
    internal static unsafe wd* igz(std.vr.iterator* a)
    {
        wd* xxa = iha((std.vr.const_iterator*)a);
        return xxa;
    }
    internal static unsafe int iho(xx* a, _GUID* iid, void** ppvObject)
    {
        int xxa = iaz((sink*)a, iid, ppvObject);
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
    internal static unsafe _GUID* ihz()
    {
        _GUID* xxa = ilk();
        return xxa;
    }
    internal static unsafe _GUID* iia()
    {
        _GUID* xxa = ill();
        return xxa;
    }

    internal static unsafe wa* idb(wa* a, wa* rhs)
    {
        *(long*)a = *(long*)rhs;
        // A copy always adds a reference, so each wrapper owns one count of its own.
        if (*(long*)a != 0)
        {
            hcz(*(long*)a);
        }
        return a;
    }
    internal static unsafe void iib(wa* a, wa* rhs)
    {
        // A swap moves ownership without touching either reference count.
        sink* tmp = (sink*)*(long*)a;
        *(long*)a = *(long*)rhs;
        *(long*)rhs = (long)tmp;
    }
    internal static unsafe void iik(std.wg* a, raw_symbol_info* _Ptr, ulong  __unnamed001)
    {
        delete((void*)_Ptr);
    }
    internal static unsafe raw_symbol_info* iil(std.wg* a, ulong _Count)
    {
        raw_symbol_info* xxa = ipw(_Count, 0);
        return xxa;
    }
    internal static unsafe std.wq._Node** iin(std.wq._Node* _Pnode)
    {
        std.wq._Node** xxa = (std.wq._Node**)_Pnode;
        return xxa;
    }
    internal static unsafe std.sx* iis(std.vr* a, std.sx* b)
    {
        return b;
    }
    internal static unsafe std.wq._Node* iiy(std.wq._Node* _Pnode)
    {
        while (*iim((std.wq._Node**)*iin(_Pnode)) == 0)
        {
            _Pnode = (std.wq._Node*)*iin(_Pnode);
        }
        return _Pnode;
    }
    internal static unsafe int* ijb(std.wd* _Val)
    {
        int* xxa = (int*)_Val;
        return xxa;
    }
    internal static unsafe std.wx* igd(std.wx* a, std.wx* b)
    {
        return a;
    }
    internal static unsafe void ijc(std.xz* a, std.wq._Node* _Ptr, ulong  __unnamed001)
    {
        delete((void*)_Ptr);
    }
    internal static unsafe void ijd(std.ya* a, std.wq._Node** _Ptr)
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
    internal static unsafe std.vr.const_iterator* ikp(std.vr.const_iterator* a)
    {
        imx(a);
        return a;
    }
    internal static unsafe _GUID* ikq()
    {
        _GUID* xxa = imy();
        return xxa;
    }
    internal static unsafe std.vv* ikr(std.vv* a, raw_symbol_info* _Ptr, std._Container_base_aux
        * _Pvector)
    {
        ina((std.vq*)a, _Ptr, _Pvector);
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
        gyi((std._Iterator_base_aux*)a);
        return a;
    }
    internal static unsafe std.yl* ili(std.yl* a)
    {
        gyi((std._Iterator_base_aux*)a);
        return a;
    }
    internal static unsafe std.ym* ilj(std.ym* a)
    {
        gyi((std._Iterator_base_aux*)a);
        return a;
    }
    internal static unsafe System.UInt64 iln(std.wg* a)
    {
        System.UInt64 rslt = 192153584101141162;
        return (0 < rslt ? rslt : (System.UInt64)1);
    }
    internal static unsafe std.wq._Node* ilt(std.wq._Node* _Pnode)
    {
        while (*iim((std.wq._Node**)*iip(_Pnode)) == 0)
        {
            _Pnode = (std.wq._Node*)*iip(_Pnode);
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
    internal static unsafe std.vr.iterator* imw(std.vr.iterator* a)
    {
        ikp((std.vr.const_iterator*)a);
        return a;
    }
}
