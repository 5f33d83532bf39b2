/*
 * Most of these methods are thin wrappers: they read a native handle or pointer from the first
 * field of a wrapper object and pass it to a Win32, ATL or C-runtime call, or they reinterpret one
 * wrapper type as another. The date-time helpers keep one 64-bit tick count (10^7 per second,
 * 864000000000 per day) in the first field of SDateTime, and their day numbers count whole days
 * after a fixed offset of 693593 days. Edit-control, date-time-picker and item-data helpers send
 * window messages with packed or pointer arguments. The order-confirmation dialog handlers and the
 * buy/sell buttons set up their state before or after the underlying window is attached, in a
 * fixed order. Smaller string and ordered-container helpers find characters, trim runs and build
 * iterators into caller-provided storage.
 */
using System.Runtime.InteropServices;

internal static partial class Module1 {
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LoadBitmapResource(CGdiPlusBitmapResource* a, uint id, char* pType, HINSTANCE__* hInst) {
        // Casting through ushort keeps only the low 16 bits of id, so 0x10065 becomes 0x65 (101),
        // which is then widened to ulong for the other LoadBitmapResource overload.
        return LoadBitmapResource(a, (ulong)(ushort)id, pType, hInst);
    }

    internal static unsafe void ConvertBitmapToImage(Gdiplus.Bitmap* a) {
        // The bitmap is disposed through its Image view; nothing is converted and nothing is
        // returned.
        DisposeGdiplusImage((Gdiplus.Image*)a);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool BstrEquals(_bstr_t* a, _bstr_t* str) {
        // Only a CompareBstr result of exactly 0 gives true; any ordering result, negative or
        // positive, gives false.
        return CompareBstr(a, str) == 0;
    }

    internal static unsafe void ClearVariantChecked(_variant_t* a) {
        // The HRESULT from VariantClear is not returned; ThrowIfFailed decides what a failure
        // does.
        ThrowIfFailed(VariantClear((tagVARIANT*)a));
    }

    internal static unsafe tagVARIANT* ClearAndGetVariant(_variant_t* a) {
        // The variant is cleared first, so the raw pointer returned refers to an emptied VARIANT.
        ClearVariantChecked(a);
        return (tagVARIANT*)a;
    }

    internal static unsafe ATL.CWindow* GetDlgItemWindow(ATL.CWindow* a, ATL.CWindow* b, int nID) {
        // As in most wrappers here, the HWND is read from the first pointer-sized field of the
        // CWindow. The child handle is stored into b, which is then returned, so b is null-wrapped
        // when nID has no control.
        AssignWindowHandle(b, GetDlgItem(*(HWND__**)a, nID));
        return b;
    }

    internal static unsafe int RedrawWindowRegion(ATL.CWindow* a, tagRECT* lpRectUpdate, HRGN__* hRgnUpdate, uint flags) {
        return RedrawWindow(*(HWND__**)a, lpRectUpdate, hRgnUpdate, flags);
    }

    internal static unsafe void ReleaseWindowState(ATL.vs* a) {
        FreeWindowImplThunk(a);
    }

    internal static unsafe void ReleaseWtlWindowState(WTL.ve* a) {
        ReleaseWindowState((ATL.vs*)a);
    }

    internal static unsafe WTL.wx* AttachWindowHandle(WTL.wx* a, HWND__* hWnd) {
        AssignWindowHandle((ATL.CWindow*)a, hWnd);
        return a;
    }

    internal static unsafe ATL.CMessageMap* GetMessageMap(ATL.CMessageMap* a) {
        return a;
    }

    /// <summary>
    /// Zeroes only the first 8 bytes of the thunk and returns the same pointer; any later fields
    /// keep their contents.
    /// </summary>
    internal static unsafe ATL.CDynamicStdCallThunk* ResetThunk(ATL.CDynamicStdCallThunk* a) {
        *(long*)a = 0L;
        return a;
    }

    internal static unsafe ATL.vg* ResetHandlerChain(ATL.vg* a) {
        // The handler chain is rebuilt in place over the same memory, seen as the
        // window-implementation root.
        ConstructWindowImplRoot((ATL.vh*)a);
        return a;
    }

    internal static unsafe WTL.vr* AttachDialogWindow(WTL.vr* a, HWND__* hWnd) {
        AssignWindowHandle((ATL.CWindow*)a, hWnd);
        return a;
    }

    /// <summary>
    /// hTheme is stored in the first pointer-sized field before IsThemingSupported is called, and
    /// that call's result is discarded.
    /// </summary>
    internal static unsafe WTL.CTheme* AttachTheme(WTL.CTheme* a, void* hTheme) {
        *(void**)a = hTheme;
        IsThemingSupported();
        return a;
    }

    /// <summary>
    /// This method and the next two return a unchanged and read nothing from b.
    /// </summary>
    internal static unsafe std.AuxAllocator* InitFromSourceEk(std.AuxAllocator* a, std.wq* b) {
        return a;
    }

    internal static unsafe std.wv* InitFromSourceWv(std.wv* a, std.wq* b) {
        return a;
    }

    internal static unsafe std.ww* InitFromSourceWw(std.ww* a, std.wq* b) {
        return a;
    }

    internal static unsafe std.wm._Node* AllocateNodes(std.wv* a, ulong _Count) {
        // a plays no part in the allocation; only _Count reaches AllocateColorPairsTreeNodes, with
        // null as its second argument.
        return AllocateColorPairsTreeNodes(_Count, null);
    }

    internal static unsafe void AllocateNodeLink(std.wm._Node** _Ptr, std.wm._Node** _Val) {
        // The pointer PlacementNew gives for the 8 bytes at _Ptr is checked for null before *_Val
        // is copied through it.
        std.wm._Node** a = (std.wm._Node**)PlacementNew(8ul, (void*)_Ptr);
        if (a != null) {
            *a = *_Val;
        }
    }

    internal static unsafe void AssignNodeLink(std.ww* a, std.wm._Node** _Ptr, std.wm._Node** _Val) {
        // a is not consulted; the link is written exactly as in AllocateNodeLink.
        AllocateNodeLink(_Ptr, _Val);
    }

    internal static unsafe std.wq* ReturnSelf(std.wq* a) {
        return a;
    }

    internal static unsafe WTLControls.CColorPairs* ResetColorPairs(WTLControls.CColorPairs* a) {
        // The colour-pair tree is rebuilt in place over the same memory, and the pointer is
        // returned for chaining.
        ConstructColorPairsTree((std.vf*)a);
        return a;
    }

    internal static int IsThemedAndActive() {
        // Returns 1 only when both IsThemingSupported() holds and IsAppThemed() is nonzero. Otherwise it returns 0.
        return IsThemingSupported() && IsAppThemed() != 0 ? 1 : 0;
    }

    internal static unsafe int IsMenuHandle(WTL.vt* a) {
        // The menu handle is read from the first pointer-sized field of the wrapper.
        return IsMenu(*(HMENU__**)a);
    }

    internal static unsafe int TrackMenuPopup(WTL.vt* a, uint uFlags, int x, int y, HWND__* hWnd, tagTPMPARAMS* lptpm) {
        // x is replaced by _FixTrackMenuPopupX(x, y) before the call; y and all other arguments
        // pass through unchanged.
        x = _FixTrackMenuPopupX(x, y);
        return TrackPopupMenuEx(*(HMENU__**)a, uFlags, x, y, hWnd, lptpm);
    }

    /// <summary>
    /// Overwrites the stored handle without destroying any menu it held before.
    /// </summary>
    internal static unsafe WTL.vt* AttachMenu(WTL.vt* a, HMENU__* hMenu) {
        *(HMENU__**)a = hMenu;
        return a;
    }

    internal static unsafe int DestroyMenuHandle(WTL.vt* a) {
        // A zero handle returns 0 at once, and DestroyMenu is not called.
        if (*(long*)a == 0L) {
            return 0;
        }
        int result = DestroyMenu(*(HMENU__**)a);
        // The field is cleared only when DestroyMenu succeeds, so a failed destroy leaves the
        // handle stored.
        if (result != 0) {
            *(long*)a = 0L;
        }
        return result;
    }

    /// <summary>
    /// The stored handle is left as it is; no code runs.
    /// </summary>
    internal static unsafe void DetachMenu(WTL.vt* a) {
    }

    internal static unsafe int ReleaseWindowDc(ATL.CWindow* a, HDC__* hDC) {
        // hDC is released against the window stored in a, so it should come from GetWindowDc on
        // the same wrapper.
        return ReleaseDC(*(HWND__**)a, hDC);
    }

    internal static unsafe HDC__* GetWindowDc(ATL.CWindow* a) {
        return GetDC(*(HWND__**)a);
    }

    internal static unsafe int MessageBox(HWND__* hWnd, char* lpText, char* lpCaption, uint uType) {
        // Always calls the wide-character MessageBoxW.
        return MessageBoxW(hWnd, lpText, lpCaption, uType);
    }

    internal static unsafe int ShowMessageBox(ATL.CWindow* a, char* lpszText, char* lpszCaption, uint nType) {
        return MessageBox(*(HWND__**)a, lpszText, lpszCaption, nType);
    }

    internal static unsafe long SendWindowMessage(HWND__* hWnd, uint message, ulong wParam, long lParam) {
        return SendMessage(hWnd, message, wParam, lParam);
    }

    internal static unsafe int AddUnsignedChecked(uint uAugend, uint uAddend, uint* puResult) {
        // Unsigned addition wraps, so a sum smaller than uAddend shows overflow: 4294967295 + 2
        // wraps to 1, and 1 < 2 returns -1 without writing *puResult.
        if (uAugend + uAddend < uAddend) {
            return -1;
        }
        *puResult = uAugend + uAddend;
        return 0;
    }

    internal static unsafe int MultiplyUnsignedChecked(uint uMultiplicand, uint uMultiplier, uint* puResult) {
        // The product is formed in 64 bits, so it cannot wrap: 65536 * 65536 = 4294967296 exceeds
        // 4294967295 and returns -1 with *puResult untouched, while 65535 * 65537 = 4294967295
        // fits and is stored.
        ulong product = (ulong)uMultiplicand * uMultiplier;
        if (product <= 4294967295ul) {
            *puResult = (uint)product;
            return 0;
        }
        return -1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool FormatIntRangeMessage(CEditValidator* a, char* msg, int MinVal, int MaxVal, char* pBuffer, int nBufSize) {
        if (pBuffer == null || msg == null) {
            return false;
        }
        // nBufSize counts wide characters, so the clear covers nBufSize * 2 bytes (64 characters
        // clear 128 bytes), and swprintf_s is given the character count.
        memset((void*)pBuffer, 0, (ulong)nBufSize * 2);
        // msg is the format string, and MinVal then MaxVal are its two arguments, in that order.
        swprintf_s(pBuffer, (ulong)nBufSize, msg, MinVal, MaxVal);
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool FormatDoubleRangeMessage(CEditValidator* a, char* msg, double MinVal, double MaxVal, char* pBuffer, int nBufSize) {
        if (pBuffer == null || msg == null) {
            return false;
        }
        memset((void*)pBuffer, 0, (ulong)nBufSize * 2);
        // Same steps as the int version, but the arguments are doubles, so msg has to use
        // floating-point conversions for both.
        swprintf_s(pBuffer, (ulong)nBufSize, msg, MinVal, MaxVal);
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckEditorFlag(WTLControls.NumberEditors.INumberEditorHost* a, int b) {
        // Returns false for every value of b.
        return false;
    }

    internal static unsafe int GetEditorVersion(WTLControls.NumberEditors.CNumberEditCtrl* a) {
        // Always 1.
        return 1;
    }

    internal static unsafe long HandleNumberEditCommand(WTLControls.NumberEditors.CNumberEditCtrl* a, uint message, ulong wParam, long lParam, int* bHandled) {
        // The high 16 bits of wParam are read as a signed short step: 0x00780000 gives 120 and
        // 0xFF880000 gives -120. It is passed with false, where the key handler passes true.
        // *bHandled is not touched.
        StepNumberEditValue(a, (short)((wParam >> 16) & 65535ul), false);
        return 0L;
    }

    internal static unsafe long HandleNumberEditKey(WTLControls.NumberEditors.CNumberEditCtrl* a, uint message, ulong wParam, long lParam, int* bHandled) {
        switch (wParam) {
        // 38 and 40 are the Up and Down virtual-key codes. They step the value by +1 and -1; other
        // keys change nothing before CallSuperWindowProc runs.
        case 38ul:
            StepNumberEditValue(a, 1, true);
            break;
        case 40ul:
            StepNumberEditValue(a, -1, true);
            break;
        }
        return CallSuperWindowProc((ATL.MapContainerBase*)a);
    }

    internal static unsafe ATL.MapContainerHolder* ResetNumberEdit(ATL.MapContainerHolder* a) {
        ConstructNumberEditWindowBase((ATL.MapContainerBase*)a);
        return a;
    }

    internal static void InitDayFraction2() {
        // dvw is set to one second as a fraction of a day, 1/86400, about 0.0000115741.
        dvw = 1d / 86400d;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsValidDayNumber(int aDays) {
        // Day 0 is accepted, and so are 2 through 65380; day 1 and all negative values are
        // rejected. 65380 is also the day SetMaxValue uses.
        return aDays == 0 || (aDays >= 2 && aDays <= 65380);
    }

    internal static tsDateTime.EDayOfWeek GetDayOfWeek(int aDays) {
        return ComputeDayOfWeek(aDays);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DayNumberToDate(int aDays, tsDateTime.TDate* aDate, int* aDaysFromJan1) {
        return ComputeDateFromDayNumber(aDays, aDate, aDaysFromJan1);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DateToDayNumber(tsDateTime.TDate* aDate, int* aDays) {
        return ComputeDayNumberFromDate(aDate, aDays);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLeapYear(int aYear) {
        // 2024 is a leap year, 1900 is not (divisible by 100 but not by 400), and 2000 is
        // (divisible by 400).
        return aYear % 4 == 0 && (aYear % 100 != 0 || aYear % 400 == 0);
    }

    internal static unsafe double DateTimeToOleDate(tsDateTime.SDateTime* a, long* value) {
        // Subtracting the offset (exactly 693593 days of ticks) and dividing as doubles gives
        // fractional days: the offset plus 1296000000000 ticks yields 1.5. The ticks come from
        // *value, not from a.
        return (double)(*value - 599264352000000000L) / (double)864000000000L;
    }

    internal static unsafe long TruncateToSecond(tsDateTime.SDateTime* a) {
        // Integer division drops the sub-second ticks, so 123456789 becomes 120000000.
        return *(long*)a / 10000000L * 10000000L;
    }

    internal static unsafe long GetTimeTicks(tsDateTime.SDateTime* a, long* from) {
        // Because the offset is a whole number of days, the remainder of the raw ticks is the time
        // since midnight: the offset plus 2 days plus 5 seconds gives 50000000.
        return *from % 864000000000L;
    }

    internal static unsafe int GetDayNumber(tsDateTime.SDateTime* a) {
        // Whole days after the offset; the time-of-day ticks are truncated away.
        return (int)((*(long*)a - 599264352000000000L) / 864000000000L);
    }

    /// <summary>
    /// The old time-of-day ticks are read before the store, so the time is kept: day 10 at noon
    /// (432000000000 ticks) is still at noon after it becomes day 11. aValue is multiplied by a
    /// long constant, so the product is 64-bit.
    /// </summary>
    internal static unsafe void SetDayNumber(tsDateTime.SDateTime* a, int aValue) {
        *(long*)a = aValue * 864000000000L + 599264352000000000L + GetTimeTicks(a, (long*)a);
    }

    internal static unsafe int GetSecondCount(tsDateTime.SDateTime* a) {
        // Seconds since midnight, 0 through 86399, with the sub-second ticks truncated.
        return (int)(GetTimeTicks(a, (long*)a) / 10000000L);
    }

    internal static unsafe void SetSecondOfDay(tsDateTime.SDateTime* a, int aValue) {
        // The day start is floored from the raw ticks, so any earlier time of day, sub-second
        // ticks included, is replaced. aValue 3600 lands exactly one hour after midnight, and
        // values above 86399 spill into the following days.
        long dayStart = *(long*)a / 864000000000L * 864000000000L;
        *(long*)a = dayStart + aValue * 10000000L;
    }

    /// <summary>
    /// The sub-second part is dropped before the addition, so the result is the whole second plus
    /// aValue units: 7.7 s with AddMilliseconds(250) becomes 7.025 s.
    /// </summary>
    internal static unsafe tsDateTime.SDateTime* AddTicksUnit(tsDateTime.SDateTime* a, int aValue, long TicksPer) {
        *(long*)a = TruncateToSecond(a) + aValue * TicksPer;
        return a;
    }

    internal static unsafe tsDateTime.SDateTime* AddMilliseconds(tsDateTime.SDateTime* a, int aMilisecond) {
        // 10000 ticks make one millisecond.
        return AddTicksUnit(a, aMilisecond, 10000L);
    }

    internal static unsafe tsDateTime.SDateTime* SetTimeOfDay(tsDateTime.SDateTime* a, int* aTime) {
        // The int at aTime is taken as seconds since midnight.
        SetSecondOfDay(a, *aTime);
        return a;
    }

    internal static unsafe tsDateTime.SDateTime* SetDate(tsDateTime.SDateTime* a, int* aDate) {
        // The int at aDate is taken as a day number, and the time of day is kept.
        SetDayNumber(a, *aDate);
        return a;
    }

    /// <summary>
    /// The seed is the offset plus 1728000000000 ticks, which is day 2 at midnight, the lowest
    /// nonzero day that IsValidDayNumber accepts. SetDayNumber keeps its zero time of day and
    /// SetSecondOfDay then sets the time, so (3, 60) gives day 3 plus 600000000 ticks.
    /// </summary>
    internal static unsafe tsDateTime.SDateTime* SetDateAndTime(tsDateTime.SDateTime* a, int aDate, int aTime) {
        *(long*)a = 599266080000000000L;
        SetDayNumber(a, aDate);
        SetSecondOfDay(a, aTime);
        return a;
    }

    /// <summary>
    /// The same day-2 midnight value is stored first, so SetDateTimeFromSystemTime starts from a
    /// defined tick count.
    /// </summary>
    internal static unsafe tsDateTime.SDateTime* SetDateAndTime(tsDateTime.SDateTime* a, _SYSTEMTIME* aDate) {
        *(long*)a = 599266080000000000L;
        SetDateTimeFromSystemTime(a, aDate);
        return a;
    }

    internal static unsafe double ToOleDate(tsDateTime.SDateTime* a) {
        // The ticks stored in a are both the object and the value being converted.
        return DateTimeToOleDate(a, (long*)a);
    }

    internal static unsafe tsDateTime.SDateTime* SetMaxValue(tsDateTime.SDateTime* a) {
        // Day 65380 at second 86399, the last second of that day, which matches the upper bound in
        // IsValidDayNumber.
        SetDateAndTime(a, 65380, 86399);
        return a;
    }

    internal static unsafe int GetDay(tsDateTime.SDateTime* a) {
        return GetDayNumber(a);
    }

    internal static unsafe int GetSecondOfDay(tsDateTime.SDateTime* a) {
        return GetSecondCount(a);
    }

    internal static unsafe int GetMillisecond(tsDateTime.SDateTime* a) {
        // The remainder is the sub-second ticks, 0 through 9999999, and dividing by 10000 gives 0
        // through 999: 2500000 ticks give 250.
        long subSecond = *(long*)a % 10000000L;
        return (int)(subSecond / 10000L);
    }

    internal static unsafe int CreateCalendarWindow(WTLControls.CActualCalendar* a, HWND__* hWnd) {
        // SubclassCalendarWindow creates the window before LimitCalendarDateRange runs. The result of SubclassCalendarWindow is returned regardless of what
        // LimitCalendarDateRange does.
        int result = SubclassCalendarWindow((ATL.zo*)a, hWnd);
        LimitCalendarDateRange(a);
        return result;
    }

    internal static unsafe long HandleCalendarNotify(WTLControls.CActualCalendar* a, uint message, ulong wParam, long lParam, int* bHandled) {
        // Always returns 0, and *bHandled is left untouched.
        StorePickedCalendarDate(a);
        return 0L;
    }

    internal static unsafe void OnCalendarDestroy(WTLControls.CActualCalendar* a) {
    }

    internal static unsafe ATL.zn* ResetCalendar(ATL.zn* a) {
        ConstructCalendarWindowBase((ATL.zo*)a);
        return a;
    }

    internal static unsafe int CreateGtdCalendar(WTLControls.CGTDCalendar* a, HWND__* hWnd) {
        // Base calendar setup runs before LimitGtdCalendarFromToday.
        int result = CreateCalendarWindow((WTLControls.CActualCalendar*)a, hWnd);
        LimitGtdCalendarFromToday(a);
        return result;
    }

    internal static unsafe void ResetGtdCalendar(WTLControls.CGTDCalendar* a) {
        // Only the limit based on today is applied again; the base calendar setup is not redone.
        LimitGtdCalendarFromToday(a);
    }

    internal static unsafe int CreateBuyButton(WTLControls.CButtonSTForBuyAction* a, HWND__* hWnd, int bIsDefault) {
        // The colours and the style passed to SetButtonStyleFlags are set before SubclassButtonAsOwnerDraw creates the control with
        // hWnd.
        InitBuyButtonColors(a, bIsDefault);
        return SubclassButtonAsOwnerDraw((CButtonST*)a, hWnd);
    }

    internal static unsafe void InitBuyButtonColors(WTLControls.CButtonSTForBuyAction* a, int bIsDefault) {
        // Only the BkIn and BkOut entries of the button's colour table are changed; the other
        // colour types keep their values.
        WTLControls.CColorPairs* colors = GetButtonColorPairs((CButtonST*)a);
        SetColorPairsColor(colors, WTLControls.eColorType.BkIn, 15847616u);
        SetColorPairsColor(colors, WTLControls.eColorType.BkOut, 13349024u);
        // A default button passes 37 to SetButtonStyleFlags, any other passes 5. This is the same choice as for
        // the sell button.
        if (bIsDefault != 0) {
            // 37 is 5 with the 32 bit added, so a default button differs from any other only by
            // that bit.
            SetButtonStyleFlags((CButtonST*)a, 37u);
        } else {
            SetButtonStyleFlags((CButtonST*)a, 5u);
        }
    }

    internal static unsafe int CreateSellButton(WTLControls.CButtonSTForSellAction* a, HWND__* hWnd, int bIsDefault) {
        // As for the buy button, colours and style are applied before SubclassButtonAsOwnerDraw creates the control, and
        // only the colour values differ.
        InitSellButtonColors(a, bIsDefault);
        return SubclassButtonAsOwnerDraw((CButtonST*)a, hWnd);
    }

    internal static unsafe void InitSellButtonColors(WTLControls.CButtonSTForSellAction* a, int bIsDefault) {
        WTLControls.CColorPairs* colors = GetButtonColorPairs((CButtonST*)a);
        // The same two colour entries as the buy button, with different values.
        SetColorPairsColor(colors, WTLControls.eColorType.BkIn, 12961265u);
        SetColorPairsColor(colors, WTLControls.eColorType.BkOut, 8487383u);
        if (bIsDefault != 0) {
            SetButtonStyleFlags((CButtonST*)a, 37u);
        } else {
            SetButtonStyleFlags((CButtonST*)a, 5u);
        }
    }

    /// <summary>
    /// This handler and the next are empty, so format and text notifications from the order fields
    /// change nothing.
    /// </summary>
    internal static unsafe void OnOrderFieldFormat(ForexBoard.COrderConfirmationDlg* a, int _id, WTLControls.NumberEditors.INumberEditorHost.eFormats _NewFormat) {
    }

    internal static unsafe void OnOrderFieldText(ForexBoard.COrderConfirmationDlg* a, int id, _bstr_t* text) {
    }

    /// <summary>
    /// Zeroes the first 8 bytes, so the stored pointer reads as null afterwards.
    /// </summary>
    internal static unsafe CMCPropDSDllCaller* ResetDllCaller(CMCPropDSDllCaller* a) {
        *(long*)a = 0L;
        return a;
    }

    internal static unsafe void ResetPropertyContext(ATL.akh* a) {
        ReleasePropertyContextComPtr((ATL.akl*)a);
    }

    internal static unsafe int ShowPropertyDialog(CMCPropertyDialogWrap* a, HWND__* hwndParent) {
        // The wrap is reinterpreted as the DLL caller, so the caller object has to sit at offset 0
        // of the wrap.
        return CallPropertyDialog((CMCPropDSDllCaller*)a, hwndParent);
    }

    internal static unsafe ATL.zr* ResetHandler(ATL.zr* a) {
        ResetVj((ATL.vj*)a);
        return a;
    }

    internal static unsafe long OnOrderDialogCommand(ForexBoard.COrderConfirmationDlg* a, ushort wNotifyCode, ushort wID, HWND__* hWndCtl, int* bHandled) {
        // The command ID itself becomes the dialog's result, so the caller learns which control
        // ended the dialog.
        EndDialogWithCode((ATL.zr*)a, wID);
        return 0L;
    }

    internal static unsafe long OnOrderDialogMessage(ForexBoard.COrderConfirmationDlg* a, ushort wNotifyCode, ushort wID, HWND__* hWndCtl, int* bHandled) {
        // Command 218 runs ApplySelectedOrderCategory before RedrawOrderDialog. Command 221 runs OnTimeInForceChanged. Other IDs do nothing and still
        // return 0.
        switch (wID) {
        case 218:
            ApplySelectedOrderCategory(a);
            RedrawOrderDialog(a);
            break;
        case 221:
            OnTimeInForceChanged(a);
            break;
        }
        return 0L;
    }

    internal static unsafe void ResetStdAki(std.aki* a) {
        DestroyOrderCategorySet((std.akd*)a);
    }

    internal static unsafe void ResetStdAkj(std.akj* a) {
        DestroyTimeInForceSet((std.ake*)a);
    }

    internal static unsafe void ApplyOrderCategoryLayout(ForexBoard.COrderConfirmationDlg.CCtrlsLayout* a, ITS_TradingPluginAPI.MTPA_OrdrCtgry newOrderType) {
        // Controls 224 and 219 are always switched together, and so are 225 and 220. Market hides
        // all four, Limit shows only 225 and 220, Stop shows only 224 and 219, and StopLimit shows
        // all four. Any other category changes nothing.
        switch (newOrderType) {
        case ITS_TradingPluginAPI.MTPA_OrdrCtgry.Market:
            ShowLayoutControl(a, 224u, 0);
            ShowLayoutControl(a, 219u, 0);
            ShowLayoutControl(a, 225u, 0);
            ShowLayoutControl(a, 220u, 0);
            break;
        case ITS_TradingPluginAPI.MTPA_OrdrCtgry.Limit:
            ShowLayoutControl(a, 224u, 0);
            ShowLayoutControl(a, 219u, 0);
            ShowLayoutControl(a, 225u, 1);
            ShowLayoutControl(a, 220u, 1);
            break;
        case ITS_TradingPluginAPI.MTPA_OrdrCtgry.Stop:
            ShowLayoutControl(a, 224u, 1);
            ShowLayoutControl(a, 219u, 1);
            ShowLayoutControl(a, 225u, 0);
            ShowLayoutControl(a, 220u, 0);
            break;
        case ITS_TradingPluginAPI.MTPA_OrdrCtgry.StopLimit:
            ShowLayoutControl(a, 224u, 1);
            ShowLayoutControl(a, 219u, 1);
            ShowLayoutControl(a, 225u, 1);
            ShowLayoutControl(a, 220u, 1);
            break;
        }
    }

    internal static unsafe int FindCharIndex(ATL.CStringT* a, char* pszCharSet) {
        // wcspbrk finds the first character of the string that appears anywhere in pszCharSet.
        char* found = wcspbrk(GetAtlStringChars((ATL.CSimpleStringT*)a), pszCharSet);
        if (found == null) {
            return -1;
        }
        // The pointer difference in wide characters is the zero-based index, so "1,50" with ",."
        // gives 1.
        return (int)(found - GetAtlStringChars((ATL.CSimpleStringT*)a));
    }

    internal static unsafe ATL.CStringT* TrimTargetChars(ATL.CStringT* a, char* pszTargets) {
        // Trailing target characters are removed first, then TrimAtlStringLeft is applied to the result with the
        // same set.
        return TrimAtlStringLeft(RemoveTargetChars(a, pszTargets), pszTargets);
    }

    internal static unsafe ATL.CStringT* RemoveTargetChars(ATL.CStringT* a, char* pszTargets) {
        // A null or empty target set returns a unchanged.
        if (pszTargets == null || *pszTargets == '\0') {
            return a;
        }
        char* current = GetAtlStringChars((ATL.CSimpleStringT*)a);
        char* last = null;
        // last marks the start of the current run of target characters and is reset by any other
        // character, so after the loop it points only at the trailing run: "12.50 " with " 0" ends
        // with last at the '0' at index 4.
        while (*current != '\0') {
            if (wcschr(pszTargets, *current) != null) {
                if (last == null) {
                    last = current;
                }
            } else {
                last = null;
            }
            // Advance through CharNextW rather than ++, so the step is whatever CharNextW defines per
            // character.
            current = CharNextW(current);
        }
        if (last != null) {
            // The string is cut where that run starts, so "12.50 " becomes "12.5". With no
            // trailing targets the length is left as it is.
            SetStringLength((ATL.CSimpleStringT*)a, (int)(last - GetAtlStringChars((ATL.CSimpleStringT*)a)));
        }
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualString(ATL.CStringT* str1, ATL.CStringT* str2) {
        // wcscmp compares code units, so "abc" and "ABC" are not equal. The second string also
        // passes the validity check in CompareTextChecked.
        return CompareTextChecked(str1, CastAtlStringToChars((ATL.CSimpleStringT*)str2)) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualString(ATL.CStringT* str1, char* psz2) {
        return CompareTextChecked(str1, psz2) == 0;
    }

    internal static unsafe void GetEditSelection(WTL.zv* a, int* nStartChar, int* nEndChar) {
        // Both pointers go as wParam and lParam, and the control writes the start and end
        // positions through them.
        SendMessage(*(HWND__**)a, 176u, (ulong)nStartChar, (long)nEndChar);
    }

    internal static unsafe void SetEditMargins(WTL.zv* a, uint nLeft, uint nRight) {
        // lParam packs nLeft into the low 16 bits and nRight into the high 16 bits: 4 and 6 give
        // 0x00060004 (393220). Any bits above 16 in either value are dropped.
        SendMessage(*(HWND__**)a, 211u, 3ul, (long)((nLeft & 65535u) | ((nRight & 65535u) << 16)));
    }

    internal static unsafe void SetEditLimitText(WTL.zv* a, uint nMax) {
        SendMessage(*(HWND__**)a, 197u, nMax, 0L);
    }

    internal static unsafe void SetEditSelection(WTL.zv* a, int nStartChar, int nEndChar, int bNoScroll) {
        SendMessage(*(HWND__**)a, 177u, (ulong)nStartChar, nEndChar);
        // The second message is sent only when bNoScroll is 0.
        if (bNoScroll == 0) {
            SendMessage(*(HWND__**)a, 183u, 0ul, 0L);
        }
    }

    internal static unsafe void SelectAllEditText(WTL.zv* a, int bNoScroll) {
        // Start 0 with end -1 spans the whole text.
        SetEditSelection(a, 0, -1, bNoScroll);
    }

    internal static unsafe void ClearEditSelection(WTL.zv* a, int bNoScroll) {
        // Start -1 with end 0 is used to clear the selection.
        SetEditSelection(a, -1, 0, bNoScroll);
    }

    internal static unsafe int HideEditBalloonTip(WTL.zv* a) {
        // The message result is truncated to int.
        return (int)SendMessage(*(HWND__**)a, 5380u, 0ul, 0L);
    }

    internal static unsafe ulong GetItemData(WTL.ahc* a, int nIndex) {
        return (ulong)SendMessage(*(HWND__**)a, 336u, (ulong)nIndex, 0L);
    }

    internal static unsafe int SetItemData(WTL.ahc* a, int nIndex, ulong dwItemData) {
        return (int)SendMessage(*(HWND__**)a, 337u, (ulong)nIndex, (long)dwItemData);
    }

    internal static unsafe std.aad* GetIteratorValue(std.OrderedList.iterator* a) {
        return GetConstIteratorFromIterator(a);
    }

    internal static unsafe std.aad* GetConstIteratorValue(std.OrderedList.const_iterator* a) {
        return GetOrderedListIteratorValue(a);
    }

    internal static unsafe void HandleEmptyCallback(ATL.MapContainerBase* a, HWND__* hWnd) {
    }

    internal static unsafe WTL.aaf* AttachAafWindow(WTL.aaf* a, HWND__* hWnd) {
        AssignWindowHandle((ATL.CWindow*)a, hWnd);
        return a;
    }

    internal static unsafe CPriceToString* GetPriceStringPointer(boost.zl* a) {
        // Reads the pointer in the first field with no null check.
        return *(CPriceToString**)a;
    }

    internal static unsafe aaj* ResetAaj(aaj* a) {
        *(long*)a = 0L;
        return a;
    }

    internal static unsafe void ReleaseAaj(aaj* a) {
        ReleaseQtyCalculatorWndPtr(a);
    }

    internal static unsafe ITS_MCDlg.IQtyCalculatorWnd* GetQtyCalculator(aaj* a) {
        // A null stored pointer raises the COM error through _com_issue_error before any
        // dereference; a non-null pointer is returned as it is.
        if (*(long*)a == 0L) {
            _com_issue_error(-2147467261);
        }
        return *(ITS_MCDlg.IQtyCalculatorWnd**)a;
    }

    internal static unsafe void EmptyWindowHandler(ATL.zo* a, HWND__* hWnd) {
    }

    internal static unsafe int SetDateTimePickerValue(WTL.aal* a, uint dwFlags, _SYSTEMTIME* lpSysTime) {
        // The flags go as wParam and the SYSTEMTIME pointer as lParam. SendMessage is synchronous,
        // so the structure only has to stay alive for this call.
        return (int)SendMessage(*(HWND__**)a, 4098u, dwFlags, (long)lpSysTime);
    }

    internal static unsafe uint GetDateTimePickerValue(WTL.aal* a, _SYSTEMTIME* lpSysTime) {
        return (uint)SendMessage(*(HWND__**)a, 4097u, 0ul, (long)lpSysTime);
    }

    internal static unsafe int SetDateTimePickerRange(WTL.aal* a, uint dwFlags, _SYSTEMTIME* lpSysTimeArray) {
        // Same pattern, but with the array pointer as lParam.
        return (int)SendMessage(*(HWND__**)a, 4100u, dwFlags, (long)lpSysTimeArray);
    }

    internal static unsafe ATL.akh* ResetAkh(ATL.akh* a) {
        ResetAkl((ATL.akl*)a);
        return a;
    }

    internal static unsafe ITS_MCPropDS.IMCPropertyContext* GetPropertyContextValue(ATL.akl* a) {
        return *(ITS_MCPropDS.IMCPropertyContext**)a;
    }

    internal static unsafe ITS_MCPropDS.IMCPropertyContext** GetPropertyContextAddress(ATL.akl* a) {
        // Returns the address of the stored pointer rather than its value, so a caller can write a
        // new interface pointer straight into a.
        return (ITS_MCPropDS.IMCPropertyContext**)a;
    }

    internal static unsafe ATL.akm* GetAkmValue(ATL.akl* a) {
        return *(ATL.akm**)a;
    }

    internal static unsafe std.aki* CastToStdAki(boost.foreach_detail_.akn* a) {
        // This cast and the two after it convert nothing; the same address comes back typed
        // differently.
        return (std.aki*)a;
    }

    internal static unsafe std.akj* CastToStdAkj(boost.foreach_detail_.ako* a) {
        return (std.akj*)a;
    }

    internal static unsafe std.zs* CastToStdZs(boost.foreach_detail_.akp* a) {
        return (std.zs*)a;
    }

    /// <summary>
    /// Two parallel chains of casts each end in one release: ResetAkr, ResetAku, ResetAkw and
    /// ResetAky reach ReleaseOrderCategorySetAux, while ResetAkt, ResetAkv, ResetAkx and ResetAkz
    /// reach ReleaseTimeInForceSetAux.
    /// </summary>
    internal static unsafe void ResetAkr(std.akr* a) {
        ResetAku((std.aku*)a);
    }

    internal static unsafe void ResetAkt(std.akt* a) {
        ResetAkv((std.akv*)a);
    }

    internal static unsafe void ResetAku(std.aku* a) {
        ResetAkw((std.akw*)a);
    }

    internal static unsafe void ResetAkv(std.akv* a) {
        ResetAkx((std.akx*)a);
    }

    internal static unsafe void ResetAkw(std.akw* a) {
        ResetAky((std.aky*)a);
    }

    internal static unsafe void ResetAkx(std.akx* a) {
        ResetAkz((std.akz*)a);
    }

    internal static unsafe void ResetAky(std.aky* a) {
        ReleaseOrderCategorySetAux((std.alc*)a);
    }

    internal static unsafe void ResetAkz(std.akz* a) {
        ReleaseTimeInForceSetAux((std.ale*)a);
    }

    internal static unsafe int CompareTextChecked(ATL.CStringT* a, char* psz) {
        // Fails with E_FAIL through AtlThrow when AtlIsValidString returns 0 for the string, checked up to
        // int.MaxValue characters. The comparison only runs after that check.
        if (AtlIsValidString(psz, 2147483647ul) == 0) {
            AtlThrow(-2147467259);
        }
        return wcscmp(GetAtlStringChars((ATL.CSimpleStringT*)a), psz);
    }

    internal static unsafe void SetStringLength(ATL.CSimpleStringT* a, int nNewLength) {
        // GetAtlStringBuffer is called before SetAtlStringLength with the same new length.
        GetAtlStringBuffer(a, nNewLength);
        SetAtlStringLength(a, nNewLength);
    }

    internal static uint GetWindowStyleFlags(uint dwStyle) {
        return GetControlWindowStyle(dwStyle);
    }

    internal static uint GetWindowExStyleFlags(uint dwExStyle) {
        return GetControlWindowExStyle(dwExStyle);
    }

    internal static unsafe std.ala* ReturnStdAla(std.ala* a) {
        return a;
    }

    internal static unsafe uint* GetNodeValuePointer(std.aaz._Node* _Pnode) {
        return CastAadToUint(GetOrderedListNodeValue(_Pnode));
    }

    internal static unsafe std.OrderedList.iterator* FindIteratorByKey(std.OrderedList* a, std.OrderedList.iterator* b, uint* _Keyval) {
        // The caller-provided b is filled from the node that FindOrderedListLowerBound returns for
        // _Keyval, and b is returned.
        InitIteratorAt(b, FindOrderedListLowerBound(a, _Keyval), a);
        return b;
    }

    internal static unsafe std.OrderedList.const_iterator* FindConstIteratorByKey(std.OrderedList* a, std.OrderedList.const_iterator* b, uint* _Keyval) {
        ConstructOrderedListIterator(b, FindOrderedListLowerBound(a, _Keyval), a);
        return b;
    }

    internal static unsafe std.abj* FindByKeyInto(std.OrderedList* a, std.abj* b, uint* _Keyval) {
        // b is filled by GetOrderedListEqualRange and returned as it is.
        GetOrderedListEqualRange(a, b, _Keyval);
        return b;
    }

    internal static unsafe std.abi* ReturnAbi(std.abi* a) {
        return a;
    }

    internal static unsafe uint* GetNodePointer(std.aba._Node* _Pnode) {
        return CastAaqToUint(lbx(_Pnode));
    }

    internal static unsafe std.ListContainer2.iterator* FindIteratorByKeyYu(std.ListContainer2* a, std.ListContainer2.iterator* b, uint* _Keyval) {
        InitListIteratorAt(b, lcb(a, _Keyval), a);
        return b;
    }

    internal static unsafe std.abl* ReturnAbl(std.abl* a) {
        return a;
    }

    internal static unsafe std.aad* GetConstIteratorFromIterator(std.OrderedList.iterator* a) {
        return GetOrderedListIteratorValue((std.OrderedList.const_iterator*)a);
    }

    internal static unsafe std.OrderedList.iterator* ResetIteratorPosition(std.OrderedList.iterator* a) {
        // The iterator is moved one step forward through its const view, then returned.
        IncrementOrderedListConstIterator((std.OrderedList.const_iterator*)a);
        return a;
    }

    internal static unsafe void EmptyNodeHandler(boost.zl*** a) {
    }

    internal static unsafe long HandleMessageUnhandled(WTL.ButtonBaseCore* a, uint message, ulong wParam, long lParam, int* bHandled) {
        // RedrawButtonNow runs, then *bHandled is set to 0 so the message continues to other handlers, even
        // though 1 is returned.
        RedrawButtonNow(a);
        *bHandled = 0;
        return 1L;
    }

    internal static unsafe long ReturnHandled(WTL.ButtonBaseCore* a, uint message, ulong wParam, long lParam, int* bHandled) {
        // Returns a fixed 1, and *bHandled is not touched; the next handler returns a fixed 0.
        return 1L;
    }

    internal static unsafe long ReturnNotHandled(WTL.ButtonBaseCore* a, uint message, ulong wParam, long lParam, int* bHandled) {
        return 0L;
    }

    internal static unsafe char* GetNullString() {
        // Always returns null.
        return null;
    }

    internal static unsafe _GUID* GetGuidPointer() {
        return lck();
    }

    internal static unsafe uint* GetNodeValuePtr(std.abb._Node* _Pnode) {
        return ReturnPointer(GetDequeNodeValue(_Pnode));
    }

    internal static unsafe uint* ReturnPointer(uint* _Val) {
        return _Val;
    }

    /// <summary>
    /// Zeroes the first 8 bytes, so GetPropertyContextValue on the same object returns null
    /// afterwards.
    /// </summary>
    internal static unsafe ATL.akl* ResetAkl(ATL.akl* a) {
        *(long*)a = 0L;
        return a;
    }

    internal static unsafe ITS_TradingPluginAPI.MTPA_OrdrCtgry* GetOrderCategoryPointer(std.akw._Node* _Pnode) {
        return AsOrderCategory(GetOrderCategorySetNodeValue(_Pnode));
    }

    internal static unsafe std.akd.iterator* FindOrderCategoryByKey(std.akd* a, std.akd.iterator* b, ITS_TradingPluginAPI.MTPA_OrdrCtgry* _Keyval) {
        InitIteratorAt(b, FindOrderCategorySetLowerBound(a, _Keyval), a);
        return b;
    }

    internal static unsafe std.alb* ReturnAlb(std.alb* a) {
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLessOrderCategory(std.akf* a, ITS_TradingPluginAPI.MTPA_OrdrCtgry* _Left, ITS_TradingPluginAPI.MTPA_OrdrCtgry* _Right) {
        // Compares the underlying int values, so two equal categories compare false in both
        // directions.
        return *(int*)_Left < *(int*)_Right;
    }

    internal static unsafe std.akq* GetAkqFromIterator(std.akd.iterator* a) {
        return GetOrderCategorySetIteratorValue((std.akd.const_iterator*)a);
    }

    internal static unsafe ITS_TradingPluginAPI.MTPA_OrdrTimeInForce* GetTimeInForcePointer(std.akx._Node* _Pnode) {
        return AsTimeInForce(GetTimeInForceSetNodeValue(_Pnode));
    }
}
