// Stand-in for user32, without a window manager or a screen: one handle table (shared with the
// gdi32 and kernel32 stand-ins) keeps each window's longs (style -16, exstyle -20, control id -12,
// as GetWindowLongW indexes them), text, parent, position and size (all of it client area), the DCs
// handed out and the menus. Nothing is drawn. SendMessageW calls the window's procedure.
// MessageBoxW answers the type's default button, as Enter would;
// TrackPopupMenuEx picks PopupMenuCommand (0: dismissed). Window procedures (GWLP_WNDPROC kept per
// window, DefWindowProcW with the window's text, CallWindowProcW following ATL thunks), ShowWindow,
// EndDialog (the result kept in DialogResults), monitors (from System.Windows.Forms.Screen) and
// CharNextW complete it.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal partial class Module1
{
    internal sealed class HostWindow
    {
        internal long Parent;
        internal string Text;
        internal int X, Y, Cx, Cy;
        internal readonly Dictionary<int, int> Longs = new Dictionary<int, int>();
    }

    internal sealed class HostDC
    {
        internal long Window;
        internal uint BkColor = 0xFFFFFF;
        internal bool ClipExcluded;
        internal readonly Dictionary<int, long> Selected = new Dictionary<int, long>();
    }

    internal sealed class HostMenu
    {
    }

    internal static readonly Dictionary<long, object> HostHandles = new Dictionary<long, object>();
    private static long lastHostHandle = 0x10000;
    internal static int PopupMenuCommand;
    private static readonly int[][] messageBoxButtons = { new[] { 1 }, new[] { 1, 2 }, new[] { 3, 4, 5 }, new[] { 6, 7, 2 }, new[] { 6, 7 }, new[] { 4, 2 }, new[] { 2, 10, 11 } };

    internal static long HostAdd(object value)
    {
        lock (HostHandles)
        {
            HostHandles[lastHostHandle += 4] = value;
            return lastHostHandle;
        }
    }

    internal static T HostGet<T>(long handle) where T : class
    {
        lock (HostHandles) return HostHandles.TryGetValue(handle, out object value) ? value as T : null;
    }

    internal static bool HostRemove<T>(long handle) where T : class
    {
        lock (HostHandles) return HostGet<T>(handle) != null && HostHandles.Remove(handle);
    }

    private static HostWindow HostWindowOf(long hWnd)
    {
        var window = HostGet<HostWindow>(hWnd);
        if (window == null) SetLastError(1400);
        return window;
    }

    internal static int IsWindow(nint hWnd)
    {
        return HostGet<HostWindow>(hWnd) != null ? 1 : 0;
    }

    internal static int GetWindowLongW(nint hWnd, int nIndex)
    {
        var window = HostWindowOf(hWnd);
        return window != null && window.Longs.TryGetValue(nIndex, out int value) ? value : 0;
    }

    internal static int SetWindowLongW(nint hWnd, int nIndex, int dwNewLong)
    {
        int previous = GetWindowLongW(hWnd, nIndex);
        var window = HostGet<HostWindow>(hWnd);
        if (window != null) window.Longs[nIndex] = dwNewLong;
        return previous;
    }

    /// <summary>
    /// Moves unless SWP_NOMOVE (2), sizes unless SWP_NOSIZE (1), and SWP_SHOWWINDOW (0x40) /
    /// SWP_HIDEWINDOW (0x80) set or clear WS_VISIBLE; the z-order is not kept.
    /// </summary>
    internal static int SetWindowPos(nint hWnd, nint hWndInsertAfter, int X, int Y, int cx, int cy, int uFlags)
    {
        var window = HostWindowOf(hWnd);
        if (window == null) return 0;
        if ((uFlags & 2) == 0)
        {
            window.X = X;
            window.Y = Y;
        }
        if ((uFlags & 1) == 0)
        {
            window.Cx = cx;
            window.Cy = cy;
        }
        if ((uFlags & 0x40) != 0) window.Longs[-16] |= 0x10000000;
        if ((uFlags & 0x80) != 0) window.Longs[-16] &= ~0x10000000;
        return 1;
    }

    internal static unsafe int GetClientRect(nint hWnd, tagRECT* lpRect)
    {
        var window = HostWindowOf(hWnd);
        if (window == null) return 0;
        var rect = (int*)lpRect;
        rect[0] = rect[1] = 0;
        rect[2] = window.Cx;
        rect[3] = window.Cy;
        return 1;
    }

    internal static unsafe int InflateRect(tagRECT* lprc, int dx, int dy)
    {
        if (lprc == null) return 0;
        var rect = (int*)lprc;
        rect[0] -= dx;
        rect[1] -= dy;
        rect[2] += dx;
        rect[3] += dy;
        return 1;
    }

    internal static int InvalidateRect(nint hWnd, nint lpRect, int bErase)
    {
        return hWnd == 0 || HostWindowOf(hWnd) != null ? 1 : 0;
    }

    internal static unsafe int RedrawWindow(HWND__* hWnd, tagRECT* lprcUpdate, HRGN__* hrgnUpdate, uint flags)
    {
        return InvalidateRect((nint)hWnd, 0, 0);
    }

    internal static unsafe int GetWindowTextLengthW(nint hWnd)
    {
        return (int)SendMessageW((HWND__*)hWnd, 14, 0, 0);
    }

    internal static unsafe int GetWindowTextW(nint hWnd, char* lpString, int nMaxCount)
    {
        return nMaxCount <= 0 ? 0 : (int)SendMessageW((HWND__*)hWnd, 13, (ulong)nMaxCount, (long)lpString);
    }

    internal static unsafe HWND__* GetDlgItem(HWND__* hDlg, int nIDDlgItem)
    {
        lock (HostHandles)
        {
            foreach (var entry in HostHandles)
            {
                if (entry.Value is HostWindow window && window.Parent == (long)hDlg && window.Longs[-12] == nIDDlgItem) return (HWND__*)entry.Key;
            }
        }
        SetLastError(1421);
        return null;
    }

    internal static int GetDlgCtrlID(nint hWnd)
    {
        return GetWindowLongW(hWnd, -12);
    }

    internal static unsafe long SendMessageW(HWND__* hWnd, uint Msg, ulong wParam, long lParam)
    {
        return CallWindowProcW(GetWindowLongPtrW(hWnd, -4), hWnd, Msg, wParam, lParam);
    }

    internal static unsafe int MessageBoxW(HWND__* hWnd, char* lpText, char* lpCaption, uint uType)
    {
        if ((uType & 0xF) >= messageBoxButtons.Length) return 0;
        int[] buttons = messageBoxButtons[uType & 0xF];
        return buttons[(uType >> 8 & 0xF) < buttons.Length ? uType >> 8 & 0xF : 0];
    }

    internal static unsafe int IsMenu(HMENU__* hMenu)
    {
        return HostGet<HostMenu>((long)hMenu) != null ? 1 : 0;
    }

    internal static unsafe int DestroyMenu(HMENU__* hMenu)
    {
        if (HostRemove<HostMenu>((long)hMenu)) return 1;
        SetLastError(1401);
        return 0;
    }

    /// <summary>
    /// With TPM_RETURNCMD (0x100) returns the picked command; otherwise a picked command is sent to
    /// hWnd as WM_COMMAND and the result is nonzero.
    /// </summary>
    internal static unsafe int TrackPopupMenuEx(HMENU__* hMenu, uint uFlags, int x, int y, HWND__* hWnd, tagTPMPARAMS* lptpm)
    {
        if (IsMenu(hMenu) == 0)
        {
            SetLastError(1401);
            return 0;
        }
        if ((uFlags & 0x100) != 0) return PopupMenuCommand;
        if (PopupMenuCommand != 0) SendMessageW(hWnd, 0x111, (ulong)PopupMenuCommand, 0);
        return 1;
    }

    internal static unsafe HDC__* GetDC(HWND__* hWnd)
    {
        return hWnd != null && HostWindowOf((long)hWnd) == null ? null : (HDC__*)HostAdd(new HostDC { Window = (long)hWnd });
    }

    internal static unsafe int ReleaseDC(HWND__* hWnd, HDC__* hDC)
    {
        return HostGet<HostDC>((long)hDC)?.Window == (long)hWnd && HostRemove<HostDC>((long)hDC) ? 1 : 0;
    }

    internal static unsafe int FillRect(nint hDC, tagRECT* lprc, nint hbr)
    {
        return HostGet<HostDC>(hDC) != null ? 1 : 0;
    }

    internal static unsafe int DrawFocusRect(nint hDC, tagRECT* lprc)
    {
        return HostGet<HostDC>(hDC) != null ? 1 : 0;
    }

    internal delegate IntPtr HostWndProc(IntPtr hWnd, uint uMsg, UIntPtr wParam, IntPtr lParam);

    private static readonly Dictionary<long, long> windowProcs = new Dictionary<long, long>();
    internal static readonly Dictionary<long, long> DialogResults = new Dictionary<long, long>();
    private static readonly HostWndProc defWindowProc = (hWnd, uMsg, wParam, lParam) => (IntPtr)DefWindowProcW(hWnd, uMsg, (ulong)wParam, (long)lParam);

    /// <summary>Every window of the stand-in starts with DefWindowProcW as its class procedure.</summary>
    internal static readonly IntPtr DefWindowProcAddress = Marshal.GetFunctionPointerForDelegate(defWindowProc);

    internal static unsafe long GetWindowLongPtrW(HWND__* hWnd, int nIndex)
    {
        if (nIndex != -4) return GetWindowLongW((nint)hWnd, nIndex);
        if (IsWindow((nint)hWnd) == 0)
        {
            SetLastError(1400);
            return 0;
        }
        lock (windowProcs) return windowProcs.TryGetValue((long)hWnd, out long proc) ? proc : (long)DefWindowProcAddress;
    }

    internal static unsafe long SetWindowLongPtrW(HWND__* hWnd, int nIndex, long dwNewLong)
    {
        if (nIndex != -4) return SetWindowLongW((nint)hWnd, nIndex, (int)dwNewLong);
        long previous = GetWindowLongPtrW(hWnd, nIndex);
        if (previous != 0) lock (windowProcs) windowProcs[(long)hWnd] = dwNewLong;
        return previous;
    }

    /// <summary>Default processing: the window keeps its text (WM_SETTEXT, WM_GETTEXT, WM_GETTEXTLENGTH); the rest gives 0.</summary>
    internal static unsafe long DefWindowProcW(IntPtr hWnd, uint Msg, ulong wParam, long lParam)
    {
        var window = HostGet<HostWindow>((long)hWnd);
        if (window == null) return 0;
        if (Msg == 12) window.Text = lParam == 0 ? "" : new string((char*)lParam);
        if (Msg == 12 || Msg == 14) return Msg == 12 ? 1 : window.Text.Length;
        if (Msg != 13 || wParam == 0) return 0;
        int count = (int)Math.Min((ulong)window.Text.Length, wParam - 1);
        fixed (char* text = window.Text) Buffer.MemoryCopy(text, (void*)lParam, count * 2L, count * 2L);
        ((char*)lParam)[count] = '\0';
        return count;
    }

    /// <summary>
    /// An ATL window thunk (x64 code: mov rcx, pThis; mov rax, proc; jmp rax), which this host cannot
    /// run, is followed as the processor would: proc is called with pThis in place of hWnd.
    /// </summary>
    internal static unsafe long CallWindowProcW(long lpPrevWndFunc, HWND__* hWnd, uint Msg, ulong wParam, long lParam)
    {
        var code = (byte*)lpPrevWndFunc;
        if (code != null && *(ushort*)code == 0xB948 && *(ushort*)(code + 10) == 0xB848 && *(ushort*)(code + 20) == 0xE0FF)
        {
            return CallWindowProcW(*(long*)(code + 12), *(HWND__**)(code + 2), Msg, wParam, lParam);
        }
        return lpPrevWndFunc == 0 ? 0 : (long)Marshal.GetDelegateForFunctionPointer<HostWndProc>((IntPtr)lpPrevWndFunc)((IntPtr)hWnd, Msg, (UIntPtr)wParam, (IntPtr)lParam);
    }

    /// <summary>SW_HIDE (0) clears WS_VISIBLE, any other command sets it; returns whether it was visible.</summary>
    internal static unsafe int ShowWindow(HWND__* hWnd, int nCmdShow)
    {
        int wasVisible = (GetWindowLongW((nint)hWnd, -16) & 0x10000000) != 0 ? 1 : 0;
        SetWindowPos((nint)hWnd, 0, 0, 0, 0, 0, (nCmdShow == 0 ? 0x80 : 0x40) | 0x17);
        return wasVisible;
    }

    /// <summary>Keeps the dialog's result in DialogResults and hides it.</summary>
    internal static unsafe int EndDialog(HWND__* hDlg, long nResult)
    {
        if (IsWindow((nint)hDlg) == 0)
        {
            SetLastError(1400);
            return 0;
        }
        lock (DialogResults) DialogResults[(long)hDlg] = nResult;
        ShowWindow(hDlg, 0);
        return 1;
    }

    /// <summary>A monitor handle is the screen's index + 1; flags MONITOR_DEFAULTTONULL 0, PRIMARY 1, NEAREST 2.</summary>
    internal static nint MonitorFromPoint(int x, int y, uint dwFlags)
    {
        Screen[] screens = Screen.AllScreens;
        int nearest = 0;
        long best = long.MaxValue;
        for (int i = 0; i < screens.Length; i++)
        {
            var bounds = screens[i].Bounds;
            if (bounds.Contains(x, y)) return i + 1;
            long dx = x < bounds.Left ? bounds.Left - x : Math.Max(0, x - bounds.Right + 1), dy = y < bounds.Top ? bounds.Top - y : Math.Max(0, y - bounds.Bottom + 1);
            if (dx * dx + dy * dy < best)
            {
                best = dx * dx + dy * dy;
                nearest = i + 1;
            }
        }
        return dwFlags == 2 ? nearest : dwFlags == 1 ? Array.IndexOf(screens, Screen.PrimaryScreen) + 1 : 0;
    }

    /// <summary>MONITORINFO as ints: cbSize, rcMonitor, rcWork, dwFlags (MONITORINFOF_PRIMARY 1).</summary>
    internal static unsafe int GetMonitorInfoW(nint hMonitor, int* lpmi)
    {
        Screen[] screens = Screen.AllScreens;
        if (hMonitor < 1 || hMonitor > screens.Length) return 0;
        var screen = screens[hMonitor - 1];
        var rects = new[] { screen.Bounds, screen.WorkingArea };
        for (int i = 0; i < 2; i++)
        {
            lpmi[1 + 4 * i] = rects[i].Left;
            lpmi[2 + 4 * i] = rects[i].Top;
            lpmi[3 + 4 * i] = rects[i].Right;
            lpmi[4 + 4 * i] = rects[i].Bottom;
        }
        lpmi[9] = screen.Primary ? 1 : 0;
        return 1;
    }

    internal static unsafe char* CharNextW(char* p)
    {
        return *p != '\0' ? p + 1 : p;
    }
}
