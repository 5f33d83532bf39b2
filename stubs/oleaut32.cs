// Stand-in for oleaut32: BSTR strings in the OLE layout (a 4-byte byte count before the
// characters, two zero bytes after), allocated and freed through Marshal's BSTR calls; VARIANTs in
// the x64 layout (vt ushort at 0, value at 8, 24 bytes); SAFEARRAYs in the x64 header layout (cDims
// @0, fFeatures @2, cbElements @4, cLocks @8, pvData @16, rgsabound {cElements, lLbound} @24, last
// dimension first) with descriptor and data on Marshal.AllocHGlobal, whose elements are released
// and copied as fFeatures says (FADF_BSTR 0x100, FADF_UNKNOWN 0x200, FADF_DISPATCH 0x400,
// FADF_VARIANT 0x800); arrays flagged FADF_AUTO, FADF_STATIC or FADF_EMBEDDED are not freed.
// LoadRegTypeLib finds no registered type library.
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1
{
    internal static unsafe char* SysAllocStringByteLen(long psz, uint len)
    {
        // Marshal allocates the block (so SysFreeString can hand it back to Marshal.FreeBSTR); the
        // byte count is then set to len, which may be odd.
        var block = (byte*)Marshal.StringToBSTR(new string('\0', (int)((len + 1) / 2)));
        *(uint*)(block - 4) = len;
        if (psz != 0) Buffer.MemoryCopy((void*)psz, block, len, len);
        block[len] = 0;
        block[len + 1] = 0;
        return (char*)block;
    }

    internal static unsafe char* SysAllocStringLen(char* psz, uint len)
    {
        return SysAllocStringByteLen((long)psz, len * 2);
    }

    internal static unsafe void SysFreeString(long bstr)
    {
        if (bstr != 0) Marshal.FreeBSTR((IntPtr)bstr);
    }

    internal static unsafe uint SysStringByteLen(long bstr)
    {
        return bstr == 0 ? 0 : *(uint*)(bstr - 4);
    }

    internal static unsafe uint SysStringLen(long bstr)
    {
        return SysStringByteLen(bstr) / 2;
    }

    internal static unsafe void VariantInit(tagVARIANT* v)
    {
        *(ushort*)v = 0;
    }

    /// <summary>
    /// Frees what the variant owns (a BSTR, an interface reference, an array; nothing behind
    /// VT_BYREF) and leaves it VT_EMPTY; a failed array destroy is returned.
    /// </summary>
    internal static unsafe int VariantClear(tagVARIANT* v)
    {
        ushort vt = *(ushort*)v;
        long value = *(long*)((byte*)v + 8);
        int hr = 0;
        if ((vt & 0x4000) == 0)
        {
            if ((vt & 0x2000) != 0) hr = SafeArrayDestroy(value);
            else if (vt == 8) SysFreeString(value);
            else if ((vt == 9 || vt == 13) && value != 0) Marshal.Release((IntPtr)value);
        }
        *(ushort*)v = 0;
        return hr;
    }

    internal static unsafe int VariantCopy(tagVARIANT* dest, tagVARIANT* src)
    {
        if (dest == src) return 0;
        int hr = VariantClear(dest);
        if (hr < 0) return hr;
        Buffer.MemoryCopy(src, dest, 24, 24);
        ushort vt = *(ushort*)src;
        long* value = (long*)((byte*)dest + 8);
        if ((vt & 0x4000) != 0) return 0;
        if ((vt & 0x2000) != 0) return SafeArrayCopy(*value, value);
        if (vt == 8 && *value != 0) *value = (long)SysAllocStringByteLen(*value, SysStringByteLen(*value));
        else if ((vt == 9 || vt == 13) && *value != 0) Marshal.AddRef((IntPtr)(*value));
        return 0;
    }

    /// <summary>
    /// Converts between VT_EMPTY, VT_NULL, the integer, real, DATE, BSTR and BOOL types with the
    /// thread's culture, integers rounding half to even: DISP_E_TYPEMISMATCH for text or a type
    /// that does not convert (none becomes VT_DISPATCH or VT_UNKNOWN), DISP_E_OVERFLOW for a value
    /// out of range, DISP_E_BADVARTYPE for an unknown target. VT_BOOL gives "-1"/"0" as text unless
    /// wFlags has VARIANT_ALPHABOOL (2).
    /// </summary>
    internal static unsafe int VariantChangeType(tagVARIANT* dest, tagVARIANT* src, ushort wFlags, ushort vt)
    {
        ushort from = *(ushort*)src;
        if (from == vt) return VariantCopy(dest, src);
        byte* p = (byte*)src + 8;
        if ((from & 0x4000) != 0)
        {
            p = *(byte**)p;
            from &= 0xBFFF;
        }
        var culture = CultureInfo.CurrentCulture;
        object value;
        switch (from)
        {
            case 0: value = 0; break;
            case 1: value = null; break;
            case 2: case 11: value = *(short*)p; break;
            case 3: case 22: value = *(int*)p; break;
            case 4: value = *(float*)p; break;
            case 5: case 7: value = *(double*)p; break;
            case 8: value = BstrToString(*(long*)p); break;
            case 16: value = *(sbyte*)p; break;
            case 17: value = *p; break;
            case 18: value = *(ushort*)p; break;
            case 19: case 23: value = *(uint*)p; break;
            case 20: value = *(long*)p; break;
            case 21: value = *(ulong*)p; break;
            default: return unchecked((int)0x80020005);
        }
        if (value == null && vt > 1) return unchecked((int)0x80020005);
        long bits = 0;
        try
        {
            if (value is string s && vt != 8)
            {
                if (vt == 7) value = DateTime.Parse(s, culture).ToOADate();
                else if (vt == 11 && bool.TryParse(s, out bool b)) value = b;
                else value = decimal.TryParse(s, NumberStyles.Any, culture, out decimal d) ? d : (object)double.Parse(s, NumberStyles.Any, culture);
            }
            switch (vt)
            {
                case 0: case 1: break;
                case 2: *(short*)&bits = Convert.ToInt16(value, culture); break;
                case 3: case 22: *(int*)&bits = Convert.ToInt32(value, culture); break;
                case 4: *(float*)&bits = Convert.ToSingle(value, culture); break;
                case 5: case 7: *(double*)&bits = Convert.ToDouble(value, culture); break;
                case 8: bits = StringToBstr(from == 0 ? "" : from == 7 ? DateTime.FromOADate((double)value).ToString(culture) : from == 11 && (wFlags & 2) != 0 ? ((short)value != 0).ToString() : value is double r8 ? r8.ToString("G15", culture) : value is float r4 ? r4.ToString("G7", culture) : Convert.ToString(value, culture)); break;
                case 11: *(short*)&bits = (short)(Convert.ToBoolean(value, culture) ? -1 : 0); break;
                case 16: *(sbyte*)&bits = Convert.ToSByte(value, culture); break;
                case 17: *(byte*)&bits = Convert.ToByte(value, culture); break;
                case 18: *(ushort*)&bits = Convert.ToUInt16(value, culture); break;
                case 19: case 23: *(uint*)&bits = Convert.ToUInt32(value, culture); break;
                case 20: bits = Convert.ToInt64(value, culture); break;
                case 21: *(ulong*)&bits = Convert.ToUInt64(value, culture); break;
                case 9: case 13: return unchecked((int)0x80020005);
                default: return unchecked((int)0x80020008);
            }
        }
        catch (OverflowException)
        {
            return unchecked((int)0x8002000A);
        }
        catch (FormatException)
        {
            return unchecked((int)0x80020005);
        }
        VariantClear(dest);
        *(ushort*)dest = vt;
        *(long*)((byte*)dest + 8) = bits;
        return 0;
    }

    internal static unsafe string BstrToString(long bstr)
    {
        return bstr == 0 ? "" : new string((char*)bstr, 0, (int)SysStringLen(bstr));
    }

    internal static unsafe long StringToBstr(string s)
    {
        fixed (char* p = s) return (long)SysAllocStringLen(p, (uint)s.Length);
    }

    internal static unsafe int SafeArrayLock(long psa)
    {
        if (psa == 0) return unchecked((int)0x80070057);
        if ((uint)Interlocked.Increment(ref *(int*)(psa + 8)) <= 0xFFFF) return 0;
        Interlocked.Decrement(ref *(int*)(psa + 8));
        return unchecked((int)0x8000FFFF);
    }

    internal static unsafe int SafeArrayUnlock(long psa)
    {
        if (psa == 0) return unchecked((int)0x80070057);
        if (Interlocked.Decrement(ref *(int*)(psa + 8)) >= 0) return 0;
        Interlocked.Increment(ref *(int*)(psa + 8));
        return unchecked((int)0x8000FFFF);
    }

    internal static unsafe int SafeArrayUnlock(tagSAFEARRAY* psa)
    {
        return SafeArrayUnlock((long)psa);
    }

    /// <summary>
    /// A null array is S_OK as on Windows; a locked one gives DISP_E_ARRAYISLOCKED and stays.
    /// </summary>
    internal static unsafe int SafeArrayDestroy(long psa)
    {
        if (psa == 0) return 0;
        if (*(int*)(psa + 8) != 0) return unchecked((int)0x8002000D);
        ushort features = *(ushort*)(psa + 2);
        byte* data = *(byte**)(psa + 16);
        if (data != null)
        {
            uint cb = *(uint*)(psa + 4);
            for (long i = 0, n = SafeArrayCellCount(psa); i < n; i++)
            {
                byte* cell = data + i * cb;
                if ((features & 0x800) != 0) VariantClear((tagVARIANT*)cell);
                else if ((features & 0x100) != 0) SysFreeString(*(long*)cell);
                else if ((features & 0x600) != 0 && *(long*)cell != 0) Marshal.Release(*(IntPtr*)cell);
            }
            if ((features & 7) == 0) Marshal.FreeHGlobal((IntPtr)data);
        }
        if ((features & 7) == 0) Marshal.FreeHGlobal((IntPtr)psa);
        return 0;
    }

    internal static unsafe int SafeArrayDestroy(tagSAFEARRAY* psa)
    {
        return SafeArrayDestroy((long)psa);
    }

    /// <summary>
    /// Copies one element out: a VARIANT through VariantCopy (the destination's old content is
    /// ignored), a BSTR as a new string, an interface with an AddRef, anything else bytewise.
    /// rgIndices[0] goes with the last rgsabound entry, as Windows orders them.
    /// </summary>
    internal static unsafe int SafeArrayGetElement(long psa, int* rgIndices, void* pv)
    {
        if (psa == 0 || rgIndices == null || pv == null) return unchecked((int)0x80070057);
        int hr = SafeArrayLock(psa);
        if (hr < 0) return hr;
        ushort dims = *(ushort*)psa;
        long cell = 0, stride = 1;
        for (int d = 0; d < dims && hr >= 0; d++)
        {
            var bound = (int*)(psa + 24 + 8 * (dims - 1 - d));
            long i = (long)rgIndices[d] - bound[1];
            if (i < 0 || i >= (uint)bound[0]) hr = unchecked((int)0x8002000B);
            cell += i * stride;
            stride *= (uint)bound[0];
        }
        if (hr >= 0) hr = SafeArrayCopyElement(*(ushort*)(psa + 2), (byte*)pv, *(byte**)(psa + 16) + cell * *(uint*)(psa + 4), *(uint*)(psa + 4));
        SafeArrayUnlock(psa);
        return hr;
    }

    /// <summary>
    /// What VariantCopy does for VT_ARRAY: a new unlocked descriptor and data block, the elements
    /// copied as SafeArrayGetElement copies them.
    /// </summary>
    internal static unsafe int SafeArrayCopy(long psa, long* ppsaOut)
    {
        *ppsaOut = 0;
        if (psa == 0) return 0;
        long size = 24 + 8L * *(ushort*)psa, n = SafeArrayCellCount(psa);
        var copy = (byte*)Marshal.AllocHGlobal((IntPtr)size);
        Buffer.MemoryCopy((void*)psa, copy, size, size);
        *(ushort*)(copy + 2) &= 0xFFE8;
        *(int*)(copy + 8) = 0;
        uint cb = *(uint*)(psa + 4);
        byte* from = *(byte**)(psa + 16);
        byte* to = from == null ? null : (byte*)Marshal.AllocHGlobal((IntPtr)(n * cb));
        for (long i = 0; to != null && i < n; i++) SafeArrayCopyElement(*(ushort*)(psa + 2), to + i * cb, from + i * cb, cb);
        *(byte**)(copy + 16) = to;
        *ppsaOut = (long)copy;
        return 0;
    }

    internal static unsafe long SafeArrayCellCount(long psa)
    {
        long n = 1;
        for (int d = 0; d < *(ushort*)psa; d++) n *= *(uint*)(psa + 24 + 8 * d);
        return n;
    }

    internal static unsafe int SafeArrayCopyElement(ushort features, byte* dest, byte* src, uint cb)
    {
        if ((features & 0x800) != 0)
        {
            *(ushort*)dest = 0;
            return VariantCopy((tagVARIANT*)dest, (tagVARIANT*)src);
        }
        Buffer.MemoryCopy(src, dest, cb, cb);
        if ((features & 0x100) != 0 && *(long*)src != 0) *(long*)dest = (long)SysAllocStringByteLen(*(long*)src, SysStringByteLen(*(long*)src));
        else if ((features & 0x600) != 0 && *(long*)src != 0) Marshal.AddRef(*(IntPtr*)src);
        return 0;
    }

    /// <summary>
    /// TYPE_E_LIBNOTREGISTERED (0x8002801D) with a null *pptlib: no type library is registered here.
    /// </summary>
    internal static unsafe int LoadRegTypeLib(_GUID* rguid, ushort wVerMajor, ushort wVerMinor, uint lcid, void** pptlib)
    {
        *pptlib = null;
        return -2147319779;
    }
}
