/*
 * Thin wrappers over Win32 GDI and window calls, ATL thunks, COM interface holders and two
 * tree-based containers, each reading or writing the first pointer-sized field of the object it is
 * given. That field holds a device context, bitmap, window, thunk, counted object or COM interface
 * pointer. Attach and Set helpers store a value there, Get helpers read it back, and Detach and
 * Reset helpers zero it so that later delete or release helpers, which test for zero, skip it. The
 * container helpers walk red-black style nodes by their link fields and a per-node nil flag byte.
 * Many helpers only cast and forward to a deeper routine in a chain.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
  /// <summary>
  /// InflateRect with negated amounts shrinks the rectangle on every side: (0,0,100,50) with x=5,
  /// y=3 becomes (5,3,95,47). Negative x or y therefore grows it.
  /// </summary>
  internal static unsafe void DeflateRectangle(WTL.CRect* a, int x, int y)
  {
    InflateRect((tagRECT*)a, -x, -y);
  }

  /// <summary>
  /// DrawFocusRect draws by XOR, so a second call with the same rectangle erases the first focus
  /// rectangle.
  /// </summary>
  internal static unsafe void DrawFocusRectangle(ClipRegionHolder* a, tagRECT* lpRect)
  {
    DrawFocusRect(*(nint*)a, lpRect);
  }

  internal static unsafe void FreeThunk(void* pThunk)
  {
    __FreeStdCallThunk(pThunk);
  }

  /// <summary>
  /// A zero slot means no thunk was ever allocated by InitDynamicThunk, so nothing is freed; the
  /// slot itself is left unchanged after freeing.
  /// </summary>
  internal static unsafe void FreeDynamicThunk(ATL.CDynamicStdCallThunk* a)
  {
    if (*(nint*)a != 0)
    {
      FreeThunk(*(void**)a);
    }
  }

  /// <summary>
  /// Forwards the window object to DestroyWindowImplRoot through a cast; ReleaseHandleBase reaches
  /// the same routine through one more cast.
  /// </summary>
  internal static unsafe void ReleaseHandle(ATL.vh* a)
  {
    DestroyWindowImplRoot((ATL.wj*)a);
  }

  internal static unsafe void ReleaseHandleBase(ATL.vg* a)
  {
    ReleaseHandle((ATL.vh*)a);
  }

  /// <summary>
  /// The device context handle is the object's first field; GetPaintDC reads a ClipRegionHolder the
  /// same way.
  /// </summary>
  internal static unsafe HDC__* GetDeviceContext(WTL.vp* a)
  {
    HDC__* num = *(HDC__**)a;
    HDC__* result = num;
    return result;
  }

  /// <summary>
  /// SelectObject returns the bitmap that was selected before, which a caller passes back in later
  /// to restore the DC's earlier selection.
  /// </summary>
  internal static unsafe HBITMAP__* SelectBitmapIntoDC(WTL.vp* a, HBITMAP__* hBitmap)
  {
    HBITMAP__* result = (HBITMAP__*)SelectObject(*(nint*)a, (nint)hBitmap);
    return result;
  }

  /// <summary>
  /// Reads the bitmap handle slot that AttachBitmap, SetBitmapHandle and DeleteBitmapHandle write.
  /// </summary>
  internal static unsafe HBITMAP__* GetBitmapHandle(WTL.vo* a)
  {
    HBITMAP__* num = *(HBITMAP__**)a;
    HBITMAP__* result = num;
    return result;
  }

  /// <summary>
  /// Win32 message 515 is WM_LBUTTONDBLCLK and 513 is WM_LBUTTONDOWN, so a double click is handed
  /// on as a plain left-button press. Other messages, and wParam and lParam of all messages, pass
  /// through unchanged.
  /// </summary>
  internal static unsafe long MapDoubleClickToDown(HWND__* hWnd, uint uMsg, ulong wParam, long lParam)
  {
    if (uMsg == 515)
    {
      uMsg = 513u;
    }

    long result = ForwardMessageToWindowProc(hWnd, uMsg, wParam, lParam);
    return result;
  }

  internal static unsafe void ResetWindowHandle(ATL.vh* a, HWND__* b)
  {
  }

  internal static unsafe void OnDrawItemStub(CButtonST* a, tagDRAWITEMSTRUCT* lpDIS)
  {
  }

  internal static unsafe HDC__* GetPaintDC(ClipRegionHolder* a)
  {
    HDC__* num = *(HDC__**)a;
    HDC__* result = num;
    return result;
  }

  /// <summary>
  /// Returns FillRect's result, nonzero on success, using the brush as given.
  /// </summary>
  internal static unsafe int FillRectangle(ClipRegionHolder* a, tagRECT* lpRect, HBRUSH__* hBrush)
  {
    int num = FillRect(*(nint*)a, lpRect, (nint)hBrush);
    int result = num;
    return result;
  }

  /// <summary>
  /// Paints a solid colour by making it the background colour and letting an opaque text call fill
  /// the rectangle, then restores the previous colour.
  /// </summary>
  internal static unsafe void FillSolidRect(ClipRegionHolder* a, tagRECT* lpRect, uint clr)
  {
    uint num = SetBkColor(*(nint*)a, clr);
    // SetBkColor returns CLR_INVALID (0xFFFFFFFF) on failure; in that case nothing is drawn and
    // there is no colour to restore.
    if (num != uint.MaxValue)
    {
      // Option 2 is ETO_OPAQUE and the string length is zero, so only the background of lpRect is
      // filled; the 0,0 origin has no effect.
      ExtTextOutW(*(nint*)a, 0, 0, 2u, lpRect, 0, 0u, 0);
      // Puts back the colour SetBkColor returned so the DC's state is as it was before the call.
      SetBkColor(*(nint*)a, num);
    }
  }

  /// <summary>
  /// Draws a two-tone bevel: top and left edges in the first colour, right and bottom in the
  /// second. For x=10, y=20, cx=30, cy=40 the top strip starts at (10,20) and is 29 by 1, the left
  /// strip is 1 by 39, and the right and bottom strips start at x + cx = 40 and y + cy = 60 with an
  /// extent of -1.
  /// </summary>
  internal static unsafe void DrawBorder(ClipRegionHolder* a, int x, int y, int cx, int cy, uint clrTopLeft, uint clrBottomRight)
  {
    FillSolidRectBySize(a, x, y, cx - 1, 1, clrTopLeft);
    FillSolidRectBySize(a, x, y, 1, cy - 1, clrTopLeft);
    FillSolidRectBySize(a, x + cx, y, -1, cy, clrBottomRight);
    FillSolidRectBySize(a, x, y + cy, cx, -1, clrBottomRight);
  }

  /// <summary>
  /// Overwrites the slot directly; a DC already held there is not deleted.
  /// </summary>
  internal static unsafe WTL.vp* AttachDC(WTL.vp* a, HDC__* hDC)
  {
    *(nint*)a = (nint)hDC;
    return a;
  }

  /// <summary>
  /// Returns the held DC and zeroes the slot, handing ownership of the DC to the caller.
  /// </summary>
  internal static unsafe HDC__* DetachDC(WTL.vp* a)
  {
    HDC__* result = *(HDC__**)a;
    *(nint*)a = 0;
    HDC__* result2 = result;
    return result2;
  }

  /// <summary>
  /// Deletes only when a DC is held; detaching first leaves the slot zero so a repeated call does
  /// nothing.
  /// </summary>
  internal static unsafe void DetachAndDeleteDC(WTL.vp* a)
  {
    if (*(nint*)a != 0)
    {
      DeleteDC((nint)DetachDC(a));
    }
  }

  /// <summary>
  /// Stores the handle without deleting any bitmap already held; returns the same object so calls
  /// can be chained.
  /// </summary>
  internal static unsafe WTL.vo* AttachBitmap(WTL.vo* a, HBITMAP__* hBitmap)
  {
    *(nint*)a = (nint)hBitmap;
    return a;
  }

  /// <summary>
  /// DeleteObject returns nonzero on success, and only then is the slot cleared. On failure the
  /// handle stays in place and 0 is returned.
  /// </summary>
  internal static unsafe int DeleteBitmapHandle(WTL.vo* a)
  {
    int num = DeleteObject(*(nint*)a);
    int num2 = num;
    int result = num2;
    if (num2 != 0)
    {
      *(nint*)a = 0;
      result = num2;
    }

    return result;
  }

  internal static unsafe void DetachBitmapStub(WTL.vo* a)
  {
  }

  /// <summary>
  /// Passes the lock to DestroyCritSecLock through a cast to the ATL lock type.
  /// </summary>
  internal static unsafe void LockInitSection(WTL.CStaticDataInitCriticalSectionLock* a)
  {
    DestroyCritSecLock((ATL.ir*)a);
  }

  /// <summary>
  /// Returns whatever AcquireCritSecLock reports; UnlockInitSection releases the same lock.
  /// </summary>
  internal static unsafe int TryLockInitSection(WTL.CStaticDataInitCriticalSectionLock* a)
  {
    int num = AcquireCritSecLock((ATL.ir*)a);
    int result = num;
    return result;
  }

  internal static unsafe void UnlockInitSection(WTL.CStaticDataInitCriticalSectionLock* a)
  {
    ReleaseCritSecLock((ATL.ir*)a);
  }

  internal static unsafe void OnRendererStub(CButtonSTRenderer* a)
  {
  }

  /// <summary>
  /// DestroyNodeRoot, DestroyNodeLeaf, DestroyNodeMiddle and DestroyNodeBase each cast and call the
  /// next, ending in ReleaseColorPairsTreeAux.
  /// </summary>
  internal static unsafe void DestroyNodeBase(std.wn* a)
  {
    ReleaseColorPairsTreeAux((std.wr*)a);
  }

  internal static unsafe void DestroyNodeMiddle(std.wm* a)
  {
    DestroyNodeBase((std.wn*)a);
  }

  internal static unsafe void DestroyNodeLeaf(std.wl* a)
  {
    DestroyNodeMiddle((std.wm*)a);
  }

  internal static unsafe void DestroyNodeRoot(std.wk* a)
  {
    DestroyNodeLeaf((std.wl*)a);
  }

  /// <summary>
  /// Negates AreColorPairsTreeIteratorsEqual; the usual loop test against an end iterator.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsIteratorNotEqual(std.ax.const_iterator* a, std.ax.const_iterator* _Right)
  {
    int num;
    if (!AreColorPairsTreeIteratorsEqual(a, _Right))
    {
      num = 1;
    }
    else
    {
      num = 0;
    }

    bool result = (byte)num != 0;
    return result;
  }

  /// <summary>
  /// Walks right links until a node whose flag byte is non-zero (the sentinel head) is reached,
  /// returning the last real node on that path.
  /// </summary>
  internal static unsafe std.wm._Node* FindRightmostColorPairsTreeNode(std.wm._Node* _Pnode)
  {
    // _Pnode must be a real node, since its right link is read before any check. For a chain A, B,
    // then the nil head, the loop moves from A to B and stops because B's right child has a
    // nonzero nil flag, so B is returned.
    while (*GetColorPairsTreeNilFlag(*(nint*)GetColorPairsTreeRightLink(_Pnode)) == 0)
    {
      _Pnode = *(std.wm._Node**)GetColorPairsTreeRightLink(_Pnode);
    }

    std.wm._Node* result = _Pnode;
    return result;
  }

  internal static unsafe void DestroyNode(std.wm._Node* _Ptr)
  {
  }

  internal static unsafe void DestroyNodeAt(std.wv* a, std.wm._Node* _Ptr)
  {
    // Forwards to DestroyNode, whose body is empty, so no node contents are torn down here.
    DestroyNode(_Ptr);
  }

  /// <summary>
  /// Same walk as FindRightmostColorPairsTreeNode, but through the link at offset 0 of the node.
  /// </summary>
  internal static unsafe std.wm._Node* FindLeftmostColorPairsTreeNode(std.wm._Node* _Pnode)
  {
    // NodeLinkAccess returns the node's own address as a link pointer, so this follows the link
    // stored in the node's first field. It stops at the last node whose link at offset 0 leads to
    // the nil head.
    while (*GetColorPairsTreeNilFlag(*(nint*)NodeLinkAccess(_Pnode)) == 0)
    {
      _Pnode = *(std.wm._Node**)NodeLinkAccess(_Pnode);
    }

    std.wm._Node* result = _Pnode;
    return result;
  }

  /// <summary>
  /// Steps the iterator in place and returns it, as a prefix increment does.
  /// </summary>
  internal static unsafe std.ax.const_iterator* AdvanceConstIterator(std.ax.const_iterator* a)
  {
    IncrementColorPairsTreeIterator(a);
    std.ax.const_iterator* result = a;
    return result;
  }

  /// <summary>
  /// Clears the iterator's debug base through ClearIteratorBase; ResetIterator reaches the same
  /// call through one more cast.
  /// </summary>
  internal static unsafe std.wt* ResetIteratorBase(std.wt* a)
  {
    ClearIteratorBase((std._Iterator_base_aux*)a);
    return a;
  }

  internal static unsafe std.ws* ResetIterator(std.ws* a)
  {
    ResetIteratorBase((std.wt*)a);
    return a;
  }

  internal static unsafe std.ax.iterator* InitIterator(std.ax.iterator* a, std.wm._Node* _Pnode, std.ax* _Plist)
  {
    ConstructColorPairsTreeIterator((std.ax.const_iterator*)a, _Pnode, _Plist);
    return a;
  }

  /// <summary>
  /// Builds the begin iterator from the node pointer read out of the first field of the tree's
  /// head, owned by container a.
  /// </summary>
  internal static unsafe std.ax.iterator* BeginIterator(std.ax* a, std.ax.iterator* b)
  {
    InitIterator(b, *(std.wm._Node**)GetColorPairsTreeHead(a), a);
    std.ax.iterator* result = b;
    return result;
  }

  /// <summary>
  /// Reinterprets the node pointer as a pointer to its first link field, so every caller using this
  /// accesses the link at offset 0.
  /// </summary>
  internal static unsafe std.wm._Node** NodeLinkAccess(std.wm._Node* _Pnode)
  {
    std.wm._Node** result = (std.wm._Node**)_Pnode;
    return result;
  }

  internal static unsafe void DestroyNodeLink(std.wm._Node** _Ptr)
  {
  }

  internal static unsafe void DestroyNodeLinkAt(std.ww* a, std.wm._Node** _Ptr)
  {
    DestroyNodeLink(_Ptr);
  }

  /// <summary>
  /// Frees the node's memory with delete; the count argument plays no part in how much is released.
  /// </summary>
  internal static unsafe void DeallocateNode(std.wv* a, std.wm._Node* _Ptr, ulong __unnamed001)
  {
    delete((nint)_Ptr);
  }

  /// <summary>
  /// ClearColorPairs casts down to this, which hands the tree to DestroyColorPairsTree.
  /// </summary>
  internal static unsafe void ClearContainer(std.vf* a)
  {
    DestroyColorPairsTree((std.ax*)a);
  }

  internal static unsafe void ClearColorPairs(WTLControls.CColorPairs* a)
  {
    ClearContainer((std.vf*)a);
  }

  internal static unsafe void OnRendererExStub(WTLControls.CButtonSTRendererEx* a)
  {
  }

  /// <summary>
  /// True only when the theme handle slot is zero.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsThemeNull(WTL.CTheme* a)
  {
    int num;
    if (*(nint*)a == 0)
    {
      num = 1;
    }
    else
    {
      num = 0;
    }

    bool result = (byte)num != 0;
    return result;
  }

  internal static unsafe void SetBitmapHandle(WTL.vo* a, HBITMAP__* hBitmap)
  {
    *(nint*)a = (nint)hBitmap;
  }

  /// <summary>
  /// Same store as SetBitmapHandle, but returns the object so assignment can be chained.
  /// </summary>
  internal static unsafe WTL.vo* SetBitmapHandleChain(WTL.vo* a, HBITMAP__* hBitmap)
  {
    SetBitmapHandle(a, hBitmap);
    WTL.vo* result = a;
    return result;
  }

  /// <summary>
  /// Releases one reference on the counted object when present; the slot is not zeroed here.
  /// </summary>
  internal static unsafe void ReleaseSharedCount(boost.detail.shared_count* a)
  {
    if (*(nint*)a != 0)
    {
      ReleaseCountedBase(*(void**)a);
    }
  }

  /// <summary>
  /// A zero rectangle argument invalidates the whole client area; bErase decides whether the
  /// background is erased on the next paint.
  /// </summary>
  internal static unsafe int InvalidateWindow(ATL.CWindow* a, int bErase)
  {
    int num = InvalidateRect(*(nint*)a, 0, bErase);
    int result = num;
    return result;
  }

  /// <summary>
  /// Index -16 is GWL_STYLE. The new style is old AND NOT dwRemove, then OR dwAdd. With old 0x10,
  /// remove 0x10 and add 0x20 the result is 0x20. Returns 0 if nothing changed and 1 after writing.
  /// </summary>
  internal static unsafe int ModifyWindowStyle(ATL.CWindow* a, uint dwRemove, uint dwAdd, uint nFlags)
  {
    nint wndProc = GetWindowLongW(*(nint*)a, -16);
    uint num = (uint)wndProc;
    uint num2 = num & ~dwRemove | dwAdd;
    int result;
    if (num == num2)
    {
      result = 0;
    }
    else
    {
      SetWindowLongW(*(nint*)a, -16, (int)num2);
      if (nFlags != 0)
      {
        // 0x17 is SWP_NOSIZE, SWP_NOMOVE, SWP_NOZORDER and SWP_NOACTIVATE together, so the call
        // only applies the caller's extra flags (for example a frame-change request) without
        // moving, sizing, reordering or activating the window.
        SetWindowPos(*(nint*)a, 0, 0, 0, 0, 0, (int)(nFlags | 0x17));
      }

      result = 1;
    }

    return result;
  }

  internal static unsafe int GetClientRectangle(ATL.CWindow* a, tagRECT* lpRect)
  {
    int result = GetClientRect(*(nint*)a, lpRect);
    return result;
  }

  internal static unsafe ATL.CStringT* AssignCharBuffer(ATL.CStringT* a, char* pch, int nLength, ATL.IAtlStringMgr* pStringMgr)
  {
    // Builds the string from nLength characters at pch through the given string manager and
    // returns the same object.
    ConstructAtlString((ATL.CSimpleStringT*)a, pch, nLength, pStringMgr);
    return a;
  }

  internal static unsafe int GetWindowTextLength(ATL.CWindow* a)
  {
    int result = GetWindowTextLengthW(*(nint*)a);
    return result;
  }

  /// <summary>
  /// GetWindowTextW copies at most nMaxCount - 1 characters plus a terminator and returns the count
  /// copied, not counting the terminator, or 0 on failure.
  /// </summary>
  internal static unsafe int GetWindowTextBuffer(ATL.CWindow* a, char* lpszStringBuf, int nMaxCount)
  {
    int num = GetWindowTextW(*(nint*)a, lpszStringBuf, nMaxCount);
    return num;
  }

  internal static unsafe ATL.CStringT* AssignEmptyString(ATL.CStringT* a)
  {
    // Builds an empty string bound to the default ATL string manager.
    ConstructAtlString((ATL.CSimpleStringT*)a, GetDefaultAtlStringManager());
    return a;
  }

  internal static unsafe HWND__* GetWindowHandle(ATL.CWindow* a)
  {
    HWND__* num = *(HWND__**)a;
    return num;
  }

  internal static unsafe int GetDialogControlId(ATL.CWindow* a)
  {
    int result = GetDlgCtrlID(*(nint*)a);
    return result;
  }

  internal static unsafe int IsWindowValid(ATL.CWindow* a)
  {
    int num = IsWindow(*(nint*)a);
    int result = num;
    return result;
  }

  internal static unsafe long SendMessage(HWND__* hWnd, uint Msg, ulong wParam, long lParam)
  {
    long result = SendMessageW(hWnd, Msg, wParam, lParam);
    return result;
  }

  /// <summary>
  /// Hands back the creation data ATL stored for the window being created, so the window procedure
  /// can find its object.
  /// </summary>
  internal static unsafe void* ExtractCreateWndData(ATL.CAtlWinModule* a)
  {
    void* result = AtlWinModuleExtractCreateWndData((ATL._ATL_WIN_MODULE70*)a);
    return result;
  }

  /// <summary>
  /// Allocates a thunk block via __AllocStdCallThunk; a null result tells InitDynamicThunk that
  /// allocation failed.
  /// </summary>
  internal static unsafe void* AllocateThunkData(ulong a)
  {
    void* result = __AllocStdCallThunk();
    return result;
  }

  internal static unsafe int InitDynamicThunk(ATL.CDynamicStdCallThunk* a, ulong proc, void* pThis)
  {
    int result;
    // The assignment inside the condition allocates only when the slot is empty, so an existing
    // thunk is reused and reinitialised. If allocation returns null the slot stays null and 0 is
    // returned.
    if (*(nint*)a == 0 && (*(ATL._stdcallthunk**)a = (ATL._stdcallthunk*)AllocateThunkData(22uL)) == null)
    {
      result = 0;
    }
    else
    {
      // Fills the thunk so calls through it reach proc with pThis bound; the result is
      // InitStdCallThunk's.
      result = InitStdCallThunk(*(ATL._stdcallthunk**)a, proc, pThis);
    }

    return result;
  }

  internal static unsafe void* GetThunkAddress(ATL._stdcallthunk* a)
  {
    void* result = a;
    return result;
  }

  /// <summary>
  /// The thunk's callable address is the thunk block itself.
  /// </summary>
  internal static unsafe void* GetDynamicThunkAddress(ATL.CDynamicStdCallThunk* a)
  {
    void* result = GetThunkAddress(*(ATL._stdcallthunk**)a);
    return result;
  }

  internal static unsafe int AddUInt32Checked(uint uAugend, uint uAddend, uint* puResult)
  {
    int result;
    // In C#'s default unchecked context the sum wraps, and a wrapped sum is smaller than either
    // operand: 0xFFFFFFFF + 2 wraps to 1, which is below 2, so -1 is returned and puResult is
    // untouched.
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

  internal static unsafe int MultiplyUInt32Checked(uint uMultiplicand, uint uMultiplier, uint* puResult)
  {
    // The product is formed in 64 bits so it cannot wrap: 70000 * 70000 = 4,900,000,000 exceeds
    // uint.MaxValue, so -1 is returned and puResult is left unwritten.
    ulong num = (ulong)uMultiplicand * (ulong)uMultiplier;
    ulong num2 = num;
    int result;
    if (num2 > uint.MaxValue)
    {
      result = -1;
    }
    else
    {
      *(uint*)puResult = (uint)num2;
      result = 0;
    }

    return result;
  }

  internal static unsafe int GetSinkReferenceCount(ForexBoard.CProfileDataSink* a)
  {
    // Always returns 0, whatever the sink's state.
    int result = 0;
    return result;
  }

  internal static unsafe void ReleaseSink(ForexBoard.CProfileDataSink* a)
  {
  }

  internal static unsafe int QuerySinkInterface(ForexBoard.CProfileDataSink* a, _GUID* iid, void** ppvObject)
  {
    // Looks up iid in the sink's COM interface map table and writes the matching interface to
    // ppvObject.
    int result = AtlInternalQueryInterface((void*)a, GetProfileSinkComMap(), iid, ppvObject);
    return result;
  }

  internal static unsafe void ResetProfile(ForexBoard.CFXTProfile* a)
  {
    // Forwards the profile to iwp.
    iwp(a);
  }

  internal static unsafe void UpdateQuote(ForexBoard.CFXTProfile* a, double bid, double ask)
  {
  }

  internal static unsafe void SetProfileFlag(ForexBoard.CFXTProfile* a, [MarshalAs(UnmanagedType.U1)] bool Val)
  {
  }

  internal static unsafe void OnProfileStub(ForexBoard.CFXTProfile* a)
  {
  }

  internal static unsafe TradingProfileHolder* ClearHandle(TradingProfileHolder* a)
  {
    *(nint*)a = 0;
    return a;
  }

  internal static unsafe TradingProfileHolder* AssignHandle(TradingProfileHolder* a, TradingProfileHolder* cp)
  {
    // Assigns the interface held by cp into a through AssignTradingProfileInterface, which handles
    // reference counting.
    TradingProfileHolder* result = AssignTradingProfileInterface(a, *(IUnknown**)cp);
    return result;
  }

  internal static unsafe void ReleaseConnectionPoint(zy* a)
  {
    ReleaseConnectionPointContainer(a);
  }

  internal static unsafe boost.adp* ResetSharedPointer(boost.adp* a)
  {
    *(nint*)a = 0;
    return a;
  }

  internal static unsafe void ReleaseSharedPointer(boost.adp* a)
  {
    // Releases one reference on the sink when present; the slot keeps its value.
    if (*(nint*)a != 0)
    {
      ReleaseProfileSinkIntrusivePtr(*(void**)a);
    }
  }

  internal static unsafe ForexBoard.CProfileDataSink* GetSharedPointerTarget(boost.adp* a)
  {
    ForexBoard.CProfileDataSink* num = *(ForexBoard.CProfileDataSink**)a;
    return num;
  }

  internal static unsafe ManualTradingHolder* ResetComPointer(ManualTradingHolder* a)
  {
    *(nint*)a = 0;
    return a;
  }

  /// <summary>
  /// Copies the pointer, then AddRefs through a, so both holders own a reference.
  /// </summary>
  internal static unsafe ManualTradingHolder* AssignComPointer(ManualTradingHolder* a, ManualTradingHolder* cp)
  {
    *(IUnknown**)a = *(IUnknown**)cp;
    AddRefManualTrading(a);
    return a;
  }

  /// <summary>
  /// Releases and zeroes the held interface, then returns the slot's address for an out-parameter
  /// call to fill; this order keeps the old reference from being overwritten while still held.
  /// </summary>
  internal static unsafe ITS_TradingCenter.ITC_ManualTrading** GetManualTradingAddress(ManualTradingHolder* a)
  {
    ReleaseManualTradingInterface(a);
    *(nint*)a = 0;
    ITS_TradingCenter.ITC_ManualTrading** result = (ITS_TradingCenter.ITC_ManualTrading**)a;
    return result;
  }

  internal static unsafe ushort GetDefaultSize(SafeArrayHolder* a)
  {
    // Always returns 8.
    ushort result = 8;
    return result;
  }

  /// <summary>
  /// A nonzero argument raises E_POINTER (0x80004003); otherwise the held connection point is
  /// replaced with null.
  /// </summary>
  internal static unsafe abh* ConnectPoint(abh* a, int @null)
  {
    if (@null != 0)
    {
      _com_issue_error(-2147467261);
    }

    abh* result = AssignConnectionPointInterface(a, null);
    return result;
  }

  internal static unsafe void ReleaseConnectionPointRef(abh* a)
  {
    ReleaseConnectionPointInterface(a);
  }

  internal static unsafe IConnectionPoint** GetConnectionPointAddress(abh* a)
  {
    // Releases and zeroes before handing out the address, the same sequence as
    // GetManualTradingAddress.
    ReleaseConnectionPointInterface(a);
    *(nint*)a = 0;
    IConnectionPoint** result = (IConnectionPoint**)a;
    return result;
  }

  internal static unsafe IConnectionPoint* GetConnectionPointChecked(abh* a)
  {
    // Raises E_POINTER rather than returning a null interface.
    if (*(nint*)a == 0)
    {
      _com_issue_error(-2147467261);
    }

    IConnectionPoint* num = *(IConnectionPoint**)a;
    IConnectionPoint* result = num;
    return result;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasConnectionPoint(abh* a)
  {
    int num;
    if (*(nint*)a != 0)
    {
      num = 1;
    }
    else
    {
      num = 0;
    }

    bool result = (byte)num != 0;
    return result;
  }

  internal static unsafe IConnectionPointContainer* GetConnectionPointContainer(zy* a)
  {
    // Same null check and E_POINTER error as GetConnectionPointChecked, for the container slot.
    if (*(nint*)a == 0)
    {
      _com_issue_error(-2147467261);
    }

    IConnectionPointContainer* num = *(IConnectionPointContainer**)a;
    IConnectionPointContainer* result = num;
    return result;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasConnectionPointContainer(zy* a)
  {
    int num;
    if (*(nint*)a != 0)
    {
      num = 1;
    }
    else
    {
      num = 0;
    }

    bool result = (byte)num != 0;
    return result;
  }

  internal static unsafe IUnknown* GetUnknownPointer(ComHolder* a)
  {
    IUnknown* num = *(IUnknown**)a;
    IUnknown* result = num;
    return result;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasUnknownPointer(ComHolder* a)
  {
    int num;
    if (*(nint*)a != 0)
    {
      num = 1;
    }
    else
    {
      num = 0;
    }

    bool result = (byte)num != 0;
    return result;
  }

  internal static unsafe boost.adp* SetSharedPointer(boost.adp* a, ForexBoard.CProfileDataSink* p, [MarshalAs(UnmanagedType.U1)] bool add_ref)
  {
    *(ForexBoard.CProfileDataSink**)a = p;
    if (*(nint*)a != 0 && add_ref)
    {
      AddRefProfileSinkIntrusivePtr(*(void**)a);
    }

    return a;
  }

  internal static unsafe void SwapSharedPointers(boost.adp* a, boost.adp* rhs)
  {
    // Exchanges the two raw pointers; reference counts are unchanged because each reference simply
    // moves to the other holder.
    ForexBoard.CProfileDataSink* num = *(ForexBoard.CProfileDataSink**)a;
    *(ForexBoard.CProfileDataSink**)a = *(ForexBoard.CProfileDataSink**)rhs;
    *(ForexBoard.CProfileDataSink**)rhs = num;
  }

  internal static unsafe int QueryInterfaceForSink(ATL.adq* a, _GUID* iid, void** ppvObject)
  {
    // Lets the ATL object answer QueryInterface through the sink's interface map.
    int result = QuerySinkInterface((ForexBoard.CProfileDataSink*)a, iid, ppvObject);
    return result;
  }

  internal static unsafe boost.adp* CopySharedPointer(boost.adp* a, boost.adp* rhs)
  {
    *(ForexBoard.CProfileDataSink**)a = *(ForexBoard.CProfileDataSink**)rhs;
    // Copy assignment: takes rhs's pointer and adds a reference when it is non-null, so both
    // holders own one.
    if (*(nint*)a != 0)
    {
      AddRefProfileSinkIntrusivePtr(*(void**)a);
    }

    return a;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsHandleEmptyChecked(int @null, TradingProfileHolder* p)
  {
    // Same E_POINTER guard as IsHandleEmpty, applied before it is called with 0.
    if (@null != 0)
    {
      _com_issue_error(-2147467261);
    }

    bool result = IsHandleEmpty(p, 0);
    return result;
  }

  internal static unsafe ComHolder* InitUnknownFromSink(ComHolder* a, ForexBoard.CProfileDataSink* p)
  {
    *(nint*)a = 0;
    int num = QuerySinkUnknown(a, p);
    int num2 = num;
    // E_NOINTERFACE (0x80004002) is tolerated and the holder is returned without raising an error;
    // any other failing HRESULT raises through _com_issue_error.
    if (num2 < 0 && num2 != -2147467262)
    {
      _com_issue_error(num2);
    }

    ComHolder* result = a;
    return result;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsHandleEmpty(TradingProfileHolder* a, int @null)
  {
    if (@null != 0)
    {
      _com_issue_error(-2147467261);
    }

    int num;
    if (*(nint*)a == 0)
    {
      num = 1;
    }
    else
    {
      num = 0;
    }

    bool result = (byte)num != 0;
    return result;
  }

  internal static unsafe abh* ResetConnectionPoint(abh* a)
  {
    *(nint*)a = 0;
    return a;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsHandleNotEmpty(TradingProfileHolder* a, int @null)
  {
    int num;
    // Negates IsHandleEmpty, which raises E_POINTER for a nonzero argument first.
    if (!IsHandleEmpty(a, @null))
    {
      num = 1;
    }
    else
    {
      num = 0;
    }

    bool result = (byte)num != 0;
    return result;
  }

  internal static unsafe _GUID* GetTradingProfileIid()
  {
    _GUID* result = GetTradingProfileGuid();
    return result;
  }

  internal static unsafe void SetConnectionPointContainer(zy* a, IConnectionPointContainer* pInterface)
  {
    // Releases the old container, then stores the new pointer without AddRef, so the holder takes
    // over the reference passed in.
    ReleaseConnectionPointContainer(a);
    *(IConnectionPointContainer**)a = pInterface;
  }

  internal static unsafe _GUID* GetEmptyGuid()
  {
    // Returns the GUID provided by GetIUnknownGuid.
    _GUID* result = GetIUnknownGuid();
    return result;
  }

  internal static unsafe void SetUnknownPointer(ComHolder* a, IUnknown* pInterface)
  {
    // Same release-then-store pattern as SetConnectionPointContainer: the new interface is stored
    // without AddRef.
    ReleaseComHolderInterface(a);
    *(IUnknown**)a = pInterface;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsComPointerNotNull(ManualTradingHolder* a, int @null)
  {
    int num;
    if (!IsComPointerNull(a, @null))
    {
      num = 1;
    }
    else
    {
      num = 0;
    }

    bool result = (byte)num != 0;
    return result;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsComPointerNull(ManualTradingHolder* a, int @null)
  {
    // Raises E_POINTER when the argument is nonzero; otherwise reports whether the slot is zero.
    if (@null != 0)
    {
      _com_issue_error(-2147467261);
    }

    int num;
    if (*(nint*)a == 0)
    {
      num = 1;
    }
    else
    {
      num = 0;
    }

    bool result = (byte)num != 0;
    return result;
  }

  internal static unsafe boost.noncopyable_.noncopyable* GetNonCopyable(boost.noncopyable_.noncopyable* a)
  {
    return a;
  }

  internal static unsafe void ReleaseNonCopyable(boost.noncopyable_.noncopyable* a)
  {
  }

  internal static unsafe int AddUInt32WithOverflowCheck(uint uAugend, uint uAddend, uint* puResult)
  {
    int result;
    // Same wrap test as AddUInt32Checked: 0xFFFFFFFF + 2 becomes 1, which is below 2, so -1 is
    // returned.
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

  internal static unsafe int MultiplyUInt32WithOverflowCheck(uint uMultiplicand, uint uMultiplier, uint* puResult)
  {
    // Same 64-bit product test as MultiplyUInt32Checked.
    ulong num = (ulong)uMultiplicand * (ulong)uMultiplier;
    ulong num2 = num;
    int result;
    if (num2 > uint.MaxValue)
    {
      result = -1;
    }
    else
    {
      *(uint*)puResult = (uint)num2;
      result = 0;
    }

    return result;
  }

  internal static unsafe void ClearListContainer(std.aek* a)
  {
    // Tears down the profile map behind the list container through DestroyProfileMap.
    DestroyProfileMap((std.ady*)a);
  }

  internal static unsafe ProfileSetHolder* AssignTradingProfile(ProfileSetHolder* a, ProfileSetHolder* cp)
  {
    ProfileSetHolder* result = AssignProfileSetInterface(a, *(ITS_TradingCenter.ITC_TradingProfileS**)cp);
    return result;
  }

  internal static unsafe ProfileSetHolder* ResetTradingProfile(ProfileSetHolder* a, int @null)
  {
    // A nonzero argument raises E_POINTER; otherwise the held profile set is replaced with null.
    if (@null != 0)
    {
      _com_issue_error(-2147467261);
    }

    ProfileSetHolder* result = AssignProfileSetInterface(a, null);
    return result;
  }

  internal static unsafe ITS_TradingCenter.ITC_TradingProfileS* GetTradingProfileChecked(ProfileSetHolder* a)
  {
    // Raises E_POINTER when empty instead of returning null.
    if (*(nint*)a == 0)
    {
      _com_issue_error(-2147467261);
    }

    ITS_TradingCenter.ITC_TradingProfileS* num = *(ITS_TradingCenter.ITC_TradingProfileS**)a;
    ITS_TradingCenter.ITC_TradingProfileS* result = num;
    return result;
  }

  internal static unsafe ProfileHolder* ResetCurrentState(ProfileHolder* a)
  {
    *(nint*)a = 0;
    return a;
  }

  internal static unsafe ProfileHolder* AssignCurrentState(ProfileHolder* a, ProfileHolder* cp)
  {
    ProfileHolder* result = AssignProfileInterface(a, *(IUnknown**)cp);
    return result;
  }

  internal static unsafe ProfileHolder* ResetCurrentStateHandle(ProfileHolder* a, int @null)
  {
    if (@null != 0)
    {
      _com_issue_error(-2147467261);
    }

    // Replaces the held current-state interface with null through AssignProfileInterface.
    ProfileHolder* result = AssignProfileInterface(a, null);
    return result;
  }

  internal static unsafe ForexBoard.IFXTCurrentState* GetCurrentStateChecked(ProfileHolder* a)
  {
    // Raises E_POINTER when empty instead of returning null.
    if (*(nint*)a == 0)
    {
      _com_issue_error(-2147467261);
    }

    ForexBoard.IFXTCurrentState* num = *(ForexBoard.IFXTCurrentState**)a;
    ForexBoard.IFXTCurrentState* result = num;
    return result;
  }

  internal static unsafe std.ady.iterator* BeginMapIterator(std.ady* a, std.ady.iterator* b)
  {
    // The begin node is read from the first field of the map's head, as BeginIterator does for the
    // colour-pairs tree.
    InitMapIterator(b, *(std.aet._Node**)GetProfileMapHead(a), a);
    std.ady.iterator* result = b;
    return result;
  }

  internal static unsafe std.ady.const_iterator* BeginMapConstIterator(std.ady* a, std.ady.const_iterator* b)
  {
    ConstructProfileMapIterator(b, *(std.aet._Node**)GetProfileMapHead(a), a);
    std.ady.const_iterator* result = b;
    return result;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsMapEmpty(std.ady* a)
  {
    int num;
    // Empty exactly when GetProfileMapSize reports 0.
    if (GetProfileMapSize(a) == 0L)
    {
      num = 1;
    }
    else
    {
      num = 0;
    }

    bool result = (byte)num != 0;
    return result;
  }

  internal static unsafe void DestroyEntryContainer(aep* a)
  {
    DestroyProfileMapEntry(a);
  }

  internal static unsafe ForexBoard.CFXTProfile* GetProfileTarget(boost.aen* a)
  {
    // Reads the raw profile pointer without touching any reference count; GetRawProfilePointer
    // reads the same field.
    ForexBoard.CFXTProfile* num = *(ForexBoard.CFXTProfile**)a;
    ForexBoard.CFXTProfile* result = num;
    return result;
  }

  internal static unsafe ForexBoard.CFXTProfile* GetRawProfilePointer(boost.aen* a)
  {
    ForexBoard.CFXTProfile* num = *(ForexBoard.CFXTProfile**)a;
    ForexBoard.CFXTProfile* result = num;
    return result;
  }

  internal static unsafe std.aeq* GetMapIteratorValue(std.ady.iterator* a)
  {
    std.aeq* result = GetMapIteratorPointer(a);
    return result;
  }

  internal static unsafe std.ady.iterator* AdvanceMapIterator(std.ady.iterator* a)
  {
    // The mutable iterator is stepped through the const iterator code by a cast.
    IncrementProfileMapConstIterator((std.ady.const_iterator*)a);
    std.ady.iterator* result = a;
    return result;
  }

  internal static unsafe std.aeq* GetMapConstIteratorValue(std.ady.const_iterator* a)
  {
    std.aeq* result = GetProfileMapIteratorValue(a);
    return result;
  }

  internal static unsafe std.ady.const_iterator* IncrementProfileMapConstIterator(std.ady.const_iterator* a)
  {
    IncrementProfileMapIterator(a);
    std.ady.const_iterator* result = a;
    return result;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsMapConstIteratorNotEqual(std.ady.const_iterator* a, std.ady.const_iterator* _Right)
  {
    int num;
    // Negates AreProfileMapIteratorsEqual.
    if (!AreProfileMapIteratorsEqual(a, _Right))
    {
      num = 1;
    }
    else
    {
      num = 0;
    }

    bool result = (byte)num != 0;
    return result;
  }

  internal static unsafe void DestroyMapContainer(std.aer* a)
  {
    // DestroyMapContainer, DestroyMapBase, DestroyMapTree and DestroyMapHead each cast and
    // forward, ending in ReleaseProfileMapAux.
    DestroyMapBase((std.aes*)a);
  }

  internal static unsafe void DestroyMapBase(std.aes* a)
  {
    DestroyMapTree((std.aet*)a);
  }

  internal static unsafe void DestroyMapTree(std.aet* a)
  {
    DestroyMapHead((std.aeu*)a);
  }

  internal static unsafe void DestroyMapHead(std.aeu* a)
  {
    ReleaseProfileMapAux((std.aex*)a);
  }

  internal static unsafe _bstr_t* GetMapKeyString(std.aet._Node* _Pnode)
  {
    // The key is the first field of the node's value, so the value pointer is reused as the key
    // pointer.
    _bstr_t* result = GetMapKeyValue(GetProfileMapNodeValue(_Pnode));
    return result;
  }

  internal static unsafe std.ady.iterator* FindMapIterator(std.ady* a, std.ady.iterator* b, _bstr_t* _Keyval)
  {
    // Wraps whatever node FindProfileMapNode returns for the key into the iterator b.
    InitMapIterator(b, FindProfileMapNode(a, _Keyval), a);
    std.ady.iterator* result = b;
    return result;
  }

  internal static unsafe std.aew* InsertMapKey(std.ady* a, std.aew* b, _bstr_t* _Keyval)
  {
    // Fills b with the range GetProfileMapEqualRange computes for the key and returns b.
    GetProfileMapEqualRange(a, b, _Keyval);
    std.aew* result = b;
    return result;
  }

  internal static unsafe std.aev* GetAllocatorRef(std.aev* a)
  {
    std.aev* result = a;
    return result;
  }

  internal static unsafe std.ady.iterator* InitMapIterator(std.ady.iterator* a, std.aet._Node* _Pnode, std.ady* _Plist)
  {
    ConstructProfileMapIterator((std.ady.const_iterator*)a, _Pnode, _Plist);
    return a;
  }

  internal static unsafe std.aeq* GetMapIteratorPointer(std.ady.iterator* a)
  {
    std.aeq* result = GetProfileMapIteratorValue((std.ady.const_iterator*)a);
    return result;
  }

  internal static unsafe std.aey* ResetIteratorAux(std.aey* a)
  {
    ResetIteratorBaseAux((std.aez*)a);
    return a;
  }

  internal static unsafe std.aez* ResetIteratorBaseAux(std.aez* a)
  {
    ClearIteratorBase((std._Iterator_base_aux*)a);
    return a;
  }

  internal static unsafe std.aet._Node** GetNodeLinkAddress(std.aet._Node* _Pnode)
  {
    std.aet._Node** result = (std.aet._Node**)_Pnode;
    return result;
  }

  internal static unsafe std.aet._Node* FindLeftmostMapNode(std.aet._Node* _Pnode)
  {
    // Same walk as FindLeftmostColorPairsTreeNode, using the profile map's nil flag; _Pnode must
    // be a real node.
    while (*GetProfileMapNilFlag(*(std.aet._Node**)GetNodeLinkAddress(_Pnode)) == 0)
    {
      _Pnode = *(std.aet._Node**)GetNodeLinkAddress(_Pnode);
    }

    std.aet._Node* result = _Pnode;
    return result;
  }

  internal static unsafe _bstr_t* GetMapKeyValue(std.aeq* _Val)
  {
    _bstr_t* result = (_bstr_t*)_Val;
    return result;
  }

  internal static unsafe std.aev* CopyAllocator(std.aev* a, std.aev* b)
  {
    std.aev* result = a;
    return result;
  }

  internal static unsafe void DeallocateMapNode(std.afb* a, std.aet._Node* _Ptr, ulong __unnamed001)
  {
    // Frees node memory with delete; the count argument plays no part.
    delete((nint)_Ptr);
  }

  internal static unsafe void DestroyMapNodeLink(std.afc* a, std.aet._Node** _Ptr)
  {
    DestroyNodePointer(_Ptr);
  }

  internal static unsafe std.ady.const_iterator* DecrementProfileMapConstIterator(std.ady.const_iterator* a)
  {
    // Steps back in place and returns the iterator, as a prefix decrement does.
    DecrementProfileMapIterator(a);
    std.ady.const_iterator* result = a;
    return result;
  }

  internal static unsafe std.aet._Node* FindRightmostMapNode(std.aet._Node* _Pnode)
  {
    // Follows right links until the right child is the nil head and returns the last real node.
    while (*GetProfileMapNilFlag(*(std.aet._Node**)GetProfileMapRightLink(_Pnode)) == 0)
    {
      _Pnode = *(std.aet._Node**)GetProfileMapRightLink(_Pnode);
    }

    std.aet._Node* result = _Pnode;
    return result;
  }

  internal static unsafe void DestroyMapNodeChain(std.afb* a, std.aet._Node* _Ptr)
  {
    // Destroys the node's contents without freeing its memory, because DestroyMapNodeValue passes
    // flag 0 to FreeMapNode.
    DestroyMapNodeValue(_Ptr);
  }

  internal static unsafe std.ady.iterator* StepBackProfileMapIterator(std.ady.iterator* a)
  {
    DecrementProfileMapConstIterator((std.ady.const_iterator*)a);
    std.ady.iterator* result = a;
    return result;
  }

  internal static unsafe ulong GetMaxAllocationCount(std.aev* a)
  {
    // The constant is greater than zero, so the comparison always selects it and it is returned as
    // the count limit.
    ulong num = 768614336404564650uL;
    ulong num2;
    if (0uL < num)
    {
      num2 = num;
    }
    else
    {
      num2 = 1uL;
    }

    ulong result = num2;
    return result;
  }

  internal static unsafe std.aet._Node* AllocateMapNodes(std.afb* a, ulong _Count)
  {
    // Allocates _Count nodes through AllocateProfileMapNodes.
    std.aet._Node* result = AllocateProfileMapNodes(_Count, null);
    return result;
  }

  internal static unsafe void InitMapNodeLink(std.afc* a, std.aet._Node** _Ptr, std.aet._Node** _Val)
  {
    CopyNodeLinkValue(_Ptr, _Val);
  }

  internal static unsafe boost._mfi.adt* BindMemberFunction(boost._mfi.adt* a, d.adu f)
  {
    jfp(a, f);
    boost._mfi.adt* result = a;
    return result;
  }

  internal static unsafe boost._mfi.adv* BindMemberFunctionAlt(boost._mfi.adv* a, d.adw f)
  {
    jft(a, f);
    boost._mfi.adv* result = a;
    return result;
  }

  internal static unsafe std.adx* InsertListElement(std.adx* a, std.aek* _Cont, std.ady.iterator _Where)
  {
    ConstructProfileMapInserter(a, _Cont, _Where);
    std.adx* result = a;
    return result;
  }

  internal static unsafe boost._mfi.aea* BindMemberFunctionAea(boost._mfi.aea* a, d.aeb f)
  {
    jgb(a, f);
    boost._mfi.aea* result = a;
    return result;
  }

  internal static unsafe void SwapProfilePointers(ForexBoard.CFXTProfile** _Left, ForexBoard.CFXTProfile** _Right)
  {
    // Skips the exchange when both arguments are the same address.
    if (_Left != _Right)
    {
      ForexBoard.CFXTProfile* num = *(ForexBoard.CFXTProfile**)_Left;
      *(ForexBoard.CFXTProfile**)_Left = *(ForexBoard.CFXTProfile**)_Right;
      *(ForexBoard.CFXTProfile**)_Right = num;
    }
  }

  internal static unsafe void DestroyNodePointer(std.aet._Node** _Ptr)
  {
  }

  internal static unsafe std.afc* ConstructNodeAllocator(std.afc* a, std.aev* b)
  {
    std.afc* result = a;
    return result;
  }

  /// <summary>
  /// Flag 0 means FreeMapNode runs DestroyProfileMapNode only and leaves the memory in place.
  /// </summary>
  internal static unsafe void DestroyMapNodeValue(std.aet._Node* _Ptr)
  {
    FreeMapNode(_Ptr, 0u);
  }

  internal static unsafe std.afb* ConstructProfileMapNodeAllocator(std.afb* a, std.aev* b)
  {
    std.afb* result = a;
    return result;
  }

  internal static unsafe void CopyNodeLinkValue(std.aet._Node** _Ptr, std.aet._Node** _Val)
  {
    void* pv = _Ptr;
    // Placement construction of the 8-byte link at _Ptr; the link is copied only when the returned
    // address is non-null.
    std.aet._Node** ptr = (std.aet._Node**)PlacementNew(8uL, pv);
    std.aet._Node** num = ptr;
    if (ptr != null)
    {
      *(std.aet._Node**)num = *(std.aet._Node**)_Val;
    }
  }

  internal static unsafe AuxAllocator* ConstructBaseAllocator(AuxAllocator* a, std.aev* b)
  {
    AuxAllocator* result = a;
    return result;
  }

  internal static unsafe void* FreeMapNode(std.aet._Node* a, uint b)
  {
    DestroyProfileMapNode(a);
    // Bit 0 of b decides whether the node's memory is deleted after its contents are destroyed;
    // the address is returned either way.
    if ((b & 1u) != 0)
    {
      delete((nint)a);
    }

    void* result = a;
    return result;
  }

  internal static unsafe ATL.vm* ResetSafeArrayHandle(ATL.vm* a)
  {
    *(nint*)a = 0;
    return a;
  }

  internal static unsafe void ReleaseSafeArrayHandle(ATL.vm* a)
  {
    // The result of DestroySafeArray is not checked.
    int num = DestroySafeArray(a);
  }

  internal static unsafe tagSAFEARRAY* DetachSafeArray(ATL.vm* a)
  {
    // Unlocks the array before handing it out, then zeroes the slot so the caller owns the array.
    UnlockSafeArray((ATL.SafeArrayHolder*)a);
    tagSAFEARRAY* result = *(tagSAFEARRAY**)a;
    *(nint*)a = 0;
    tagSAFEARRAY* result2 = result;
    return result2;
  }

  internal static unsafe TradingProfileHolder* SetVariantValue(TradingProfileHolder* a, _variant_t* varSrc)
  {
    *(nint*)a = 0;
    int num = QueryTradingProfileFromVariant(a, varSrc);
    int num2 = num;
    // E_NOINTERFACE (0x80004002) is tolerated and the holder is returned as is; any other failure
    // raises through _com_issue_error.
    if (num2 < 0 && num2 != -2147467262)
    {
      _com_issue_error(num2);
    }

    TradingProfileHolder* result = a;
    return result;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasVariantValue(TradingProfileHolder* a)
  {
    int num;
    if (*(nint*)a != 0)
    {
      num = 1;
    }
    else
    {
      num = 0;
    }

    bool result = (byte)num != 0;
    return result;
  }

  internal static unsafe boost._bi.aff* BindFunctionArguments(boost._bi.aff* a, boost._bi.aed a1, boost.cb a2)
  {
    // Stores both bound arguments through InitIteratorState.
    InitIteratorState((boost._bi.afi*)a, a1, a2);
    return a;
  }

  internal static unsafe boost._bi.aed* AssignBoundTradingProfiles(boost._bi.aed* a, ForexBoard.CTradingProfiles** t)
  {
    *(ForexBoard.CTradingProfiles**)a = *(ForexBoard.CTradingProfiles**)t;
    return a;
  }
}
