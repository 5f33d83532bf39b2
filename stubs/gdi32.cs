// Stand-in for gdi32 without a renderer: fonts, pens and brushes are handle-table entries holding
// their LOGFONTW (92 bytes), LOGPEN or LOGBRUSH (16 bytes each on x64) for GetObject; a DC (from
// GetDC in user32.cs) keeps its selected object of each kind and its background colour; text
// extents come from a fixed 8x16 cell per character; drawing leaves no picture. ExcludeClipRect
// reports SIMPLEREGION (2) until a non-empty rectangle was excluded, then COMPLEXREGION (3).
// ExtTextOutW with ETO_OPAQUE (2) logs the DC, its background colour and the rectangle in OpaqueFills.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Kind is the GetObjectType value: OBJ_PEN 1, OBJ_BRUSH 2, OBJ_FONT 6.
    /// </summary>
    internal sealed class HostGdiObject
    {
        internal int Kind;
        internal byte[] Data;
    }

    private static unsafe long HostAddGdiObject(int kind, void* description, int size)
    {
        if (description == null) return 0;
        var gdiObject = new HostGdiObject { Kind = kind, Data = new byte[size] };
        Marshal.Copy((IntPtr)description, gdiObject.Data, 0, size);
        return HostAdd(gdiObject);
    }

    internal static unsafe HFONT__* CreateFontIndirectW(tagLOGFONTW* lplf)
    {
        return (HFONT__*)HostAddGdiObject(6, lplf, 92);
    }

    internal static int DeleteObject(nint ho)
    {
        return HostRemove<HostGdiObject>(ho) ? 1 : 0;
    }

    internal static int DeleteDC(nint hdc)
    {
        return HostRemove<HostDC>(hdc) ? 1 : 0;
    }

    /// <summary>
    /// Returns the object of the same kind that was selected before (0 the first time).
    /// </summary>
    internal static nint SelectObject(nint hdc, nint h)
    {
        var dc = HostGet<HostDC>(hdc);
        var gdiObject = HostGet<HostGdiObject>(h);
        if (dc == null || gdiObject == null) return 0;
        dc.Selected.TryGetValue(gdiObject.Kind, out long previous);
        dc.Selected[gdiObject.Kind] = h;
        return (nint)previous;
    }

    /// <summary>
    /// Copies at most c bytes of the object's description; a null buffer asks for its size.
    /// </summary>
    internal static unsafe int GetObject(void* h, int c, void* pv)
    {
        var gdiObject = HostGet<HostGdiObject>((long)h);
        if (gdiObject == null) return 0;
        if (pv == null) return gdiObject.Data.Length;
        int size = Math.Min(c, gdiObject.Data.Length);
        Marshal.Copy(gdiObject.Data, 0, (IntPtr)pv, size);
        return size;
    }

    internal static uint SetBkColor(nint hdc, uint color)
    {
        var dc = HostGet<HostDC>(hdc);
        if (dc == null) return uint.MaxValue;
        uint previous = dc.BkColor;
        dc.BkColor = color;
        return previous;
    }

    internal static readonly List<(long Hdc, uint Color, int Left, int Top, int Right, int Bottom)> OpaqueFills = new List<(long, uint, int, int, int, int)>();

    internal static unsafe int ExtTextOutW(nint hdc, int x, int y, uint options, tagRECT* lprect, nint lpString, uint c, nint lpDx)
    {
        var dc = HostGet<HostDC>(hdc);
        if (dc == null) return 0;
        var r = (int*)lprect;
        if ((options & 2) != 0 && r != null) lock (OpaqueFills) OpaqueFills.Add((hdc, dc.BkColor, r[0], r[1], r[2], r[3]));
        return 1;
    }

    internal static unsafe int ExcludeClipRect(HDC__* hdc, int left, int top, int right, int bottom)
    {
        var dc = HostGet<HostDC>((long)hdc);
        if (dc == null) return 0;
        dc.ClipExcluded |= left < right && top < bottom;
        return dc.ClipExcluded ? 3 : 2;
    }

    internal static unsafe int GetTextExtentPoint32W(HDC__* hdc, char* lpString, int c, tagSIZE* psizl)
    {
        if (HostGet<HostDC>((long)hdc) == null || psizl == null) return 0;
        ((int*)psizl)[0] = 8 * c;
        ((int*)psizl)[1] = 16;
        return 1;
    }
}
