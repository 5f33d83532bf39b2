/*
 * Converts colours between packed RGB (red in the low byte, then green, then blue) and a packed
 * hue/lightness/saturation form in the same byte order, and builds a lightness and saturation
 * adjuster on top of both conversions. Many of the remaining helpers take a pointer to a holder
 * whose first eight bytes are a handle or interface pointer, and read, clear, copy with AddRef,
 * release or detach that slot. Release helpers cast to a base layout and forward, forming chains
 * that end in a core release routine. Iterator and tree helpers build iterators in caller-supplied
 * storage and walk node links until they reach a nil node.
 */
using System;
using System.Runtime.InteropServices;

partial class Module1
{
    /// <summary>
    /// Stores the handle returned by CreateFontIndirectW in the holder's first field and then reads
    /// it back from there, so the caller gets the same value the holder now keeps. Whatever the
    /// field held before is overwritten without being deleted.
    /// </summary>
    internal static unsafe HFONT__* CreateFontHandle(WTL.FontHandleHolder* self, tagLOGFONTW* lpLogFont)
    {
        *(HFONT__**)self = CreateFontIndirectW(lpLogFont);
        HFONT__* result = *(HFONT__**)self;
        return result;
    }

    /// <summary>
    /// Hands back the caller's storage address as an untyped pointer, so an object can be built in
    /// memory the caller already owns. No memory is allocated here.
    /// </summary>
    internal static unsafe void* ToVoidPointer(ulong size, ushort* place)
    {
        void* result = place;
        return result;
    }

    internal static unsafe void ReservedNoOp(void* first, ushort* second)
    {
        return;
    }

    /// <summary>
    /// Computes hue, lightness and saturation as floats and packs each into one byte: hue in bits
    /// 0-7 (0..360 degrees scaled to 0..255), lightness in bits 8-15, saturation in bits 16-23. For
    /// example, pure red 0x0000FF gives min 0, max 255, lightness 0.5, saturation 1 and hue 360,
    /// which wraps to 0, so the result is 0xFF7F00.
    /// </summary>
    internal static uint RgbToHsl(uint rgb)
    {
        byte minGreenBlue;
        byte minChannel;
        // The green byte is bits 8-15 and the blue byte is bits 16-23; this picks the smaller of
        // the two before comparing it with red.
        if ((ushort)rgb >> 8 < (int)(rgb >> 16 & 0xFF))
        {
            minGreenBlue = (byte)((ushort)rgb >> 8);
        }
        else
        {
            minGreenBlue = (byte)(rgb >> 16 & 0xFF);
        }
        // If red is not the smallest channel, the green/blue comparison is repeated so that min
        // ends up holding whichever of those two is smaller.
        if ((byte)(rgb & 0xFF) < minGreenBlue)
        {
            minChannel = (byte)(rgb & 0xFF);
        }
        else if ((ushort)rgb >> 8 < (int)(rgb >> 16 & 0xFF))
        {
            minChannel = (byte)((ushort)rgb >> 8);
        }
        else
        {
            minChannel = (byte)(rgb >> 16 & 0xFF);
        }
        byte min = minChannel;
        byte max;
        // Computes max in the same two-stage way as min: first the larger of green and blue, then
        // red replaces it only if red is larger.
        if ((ushort)rgb >> 8 > (int)(rgb >> 16 & 0xFF))
        {
            max = (byte)((ushort)rgb >> 8);
        }
        else
        {
            max = (byte)(rgb >> 16 & 0xFF);
        }
        if ((byte)(rgb & 0xFF) > max)
        {
            max = (byte)(rgb & 0xFF);
        }
        else if ((ushort)rgb >> 8 > (int)(rgb >> 16 & 0xFF))
        {
            max = (byte)((ushort)rgb >> 8);
        }
        else
        {
            max = (byte)(rgb >> 16 & 0xFF);
        }
        // max + min lies in 0..510, so dividing by 510 puts lightness in 0..1.
        float delta = max - (float)min;
        float sum = max + (float)min;
        float lightness = (float)(sum / 510.0);
        float sat = 0f;
        float hue = 0f;
        // A grey (max == min) keeps hue and saturation at 0, which also avoids dividing by a zero
        // delta below.
        if ((int)max != (int)min)
        {
            // Each distance is 0 for the channel that equals max and 1 for the channel that equals
            // min, so every value lies in 0..1.
            float redDistance = (max - (byte)(rgb & 0xFF)) / delta;
            float greenDistance = (max - (byte)((ushort)rgb >> 8)) / delta;
            float blueDistance = (max - (byte)(rgb >> 16 & 0xFF)) / delta;
            // Saturation is delta over sum for darker colours and delta over (510 - sum) for
            // lighter ones, so it stays in 0..1 on both sides of mid-grey.
            if (lightness <= 0.5)
            {
                sat = (float)(delta / (double)sum);
            }
            else
            {
                sat = (float)(delta / (510.0 - sum));
            }
            // The three checks are not exclusive. When two channels tie for max, the later check
            // wins, so blue overrides green and green overrides red.
            if (((byte)(rgb & 0xFF)) == max)
            {
                hue = (float)(60.0 * (6.0 + blueDistance - greenDistance));
            }
            if (((byte)((ushort)rgb >> 8)) == max)
            {
                hue = (float)(60.0 * (2.0 + redDistance - blueDistance));
            }
            if (((byte)(rgb >> 16 & 0xFF)) == max)
            {
                hue = (float)(60.0 * (4.0 + greenDistance - redDistance));
            }
            // Only the red-maximum case can reach 360, so one subtraction is enough.
            if (hue >= 360.0)
            {
                hue = (float)(hue - 360.0);
            }
        }
        // The float-to-uint casts truncate toward zero, so a lightness of 0.5 becomes 127, not
        // 128. Because hue is below 360 here, its scaled byte is at most 254.
        uint hls = ((uint)(hue * 255.0 / 360.0) & 255u) | ((uint)(lightness * 255.0) & 255u) << 8 | ((uint)(sat * 255.0) & 255u) << 16;
        return hls;
    }

    /// <summary>
    /// Returns one channel byte from the two HSL intermediates (rm1 is the lower value, rm2 the
    /// upper) and a hue angle in degrees. Rises linearly from rm1 to rm2 over 0..60, holds rm2 over
    /// 60..180, falls back to rm1 over 180..240, and stays at rm1 from 240 up.
    /// </summary>
    internal static byte HueToChannel(float rm1, float rm2, float rh)
    {
        // A single wrap is enough because HslToRgb passes angles between -120 and 480, which this
        // maps into -0..360. An angle of exactly 360 is not wrapped and falls through to rm1, the
        // same value an angle of 0 would give.
        if (rh > 360.0)
        {
            rh = (float)(rh - 360.0);
        }
        else if (rh < 0.0)
        {
            rh = (float)(rh + 360.0);
        }
        if (rh < 60.0)
        {
            rm1 = (float)(rm1 + (rm2 - (double)rm1) * rh / 60.0);
        }
        else if (rh < 180.0)
        {
            rm1 = rm2;
        }
        else if (rh < 240.0)
        {
            rm1 = (float)(rm1 + (rm2 - (double)rm1) * (240.0 - rh) / 60.0);
        }
        // The 0..1 value is scaled and truncated. For example, rm1 = 0.996 gives 254.
        byte result = (byte)((uint)(rm1 * 255.0) & 255u);
        return result;
    }

    /// <summary>
    /// Reverses RgbToHsl: it unpacks the three bytes into hue in degrees and lightness and
    /// saturation in 0..1, then builds each channel with HueToChannel. Round trips can lose a step
    /// to truncation. For example, 0xFF7F00 gives lightness 127/255, upper about 0.996 and lower 0,
    /// so red = 254, green = 0 and blue = 0, which is 0x0000FE instead of the original 0x0000FF.
    /// </summary>
    internal static uint HslToRgb(uint hls)
    {
        float hue = (float)((float)((byte)hls * 360) / 255.0);
        float lightness = (float)((float)((byte)((ushort)hls >> 8)) / 255.0);
        float saturation = (float)((float)((byte)(hls >> 16)) / 255.0);
        uint rgb;
        // With zero saturation, the lightness byte is copied unchanged into all three channels,
        // giving a grey with no float round trip.
        if (saturation == 0.0)
        {
            rgb = (byte)((ushort)hls >> 8) | (uint)((byte)((ushort)hls >> 8)) << 8 | (uint)((byte)((ushort)hls >> 8)) << 16;
        }
        else
        {
            float upper;
            if (lightness <= 0.5)
            {
                upper = (float)(lightness + lightness * (double)saturation);
            }
            else
            {
                upper = (float)(lightness + (double)saturation - lightness * (double)saturation);
            }
            // lower and upper are symmetric around lightness, so their average is always the
            // lightness value.
            float lower = (float)(2.0 * lightness - upper);
            // Red is sampled 120 degrees ahead of the hue and blue 120 degrees behind it. These
            // offsets produce the -120..480 range that HueToChannel wraps.
            byte red = HueToChannel(lower, upper, (float)(hue + 120.0));
            byte green = HueToChannel(lower, upper, hue);
            byte blue = HueToChannel(lower, upper, (float)(hue - 120.0));
            rgb = red | (uint)green << 8 | (uint)blue << 16;
        }
        return rgb;
    }

    /// <summary>
    /// Converts to HSL, moves the lightness and saturation bytes by a signed percentage, and
    /// converts back, keeping hue unchanged. A positive percentage moves the byte that fraction of
    /// the way toward 255, and a negative one scales it toward 0. For example, lightness 100 with
    /// +50 becomes 100 + 155*50/100 = 177, and with -50 becomes 100*50/100 = 50.
    /// </summary>
    internal static uint AdjustLightnessSaturation(uint rgb, int percent_L, int percent_S)
    {
        uint hsl = RgbToHsl(rgb);
        byte hue = (byte)hsl;
        byte lightness = (byte)((ushort)hsl >> 8);
        byte saturation = (byte)(hsl >> 16);
        // Zero leaves the byte as it is. Percentages outside -100..100 push the integer result
        // outside 0..255, and the byte cast then wraps it.
        if (percent_L > 0)
        {
            lightness = (byte)(lightness + (255 - lightness) * percent_L / 100);
        }
        else if (percent_L < 0)
        {
            lightness = (byte)(lightness * (percent_L + 100) / 100);
        }
        if (percent_S > 0)
        {
            saturation = (byte)(saturation + (255 - saturation) * percent_S / 100);
        }
        else if (percent_S < 0)
        {
            saturation = (byte)(saturation * (percent_S + 100) / 100);
        }
        // Repacks into the same byte layout that RgbToHsl produces and HslToRgb reads.
        uint rgb2 = HslToRgb(hue | (uint)lightness << 8 | (uint)saturation << 16);
        return rgb2;
    }

    internal static unsafe HBRUSH__* GetBrushHandle(OD.CBrushDC* self)
    {
        // The brush handle is read from the first field of the holder.
        HBRUSH__* result = *(HBRUSH__**)self;
        return result;
    }

    internal static unsafe void ReleaseAppModule(WTL.CAppModule* self)
    {
        ReleaseComModule((ATL.CComModule*)self);
        return;
    }

    internal static unsafe int GetFontObject(WTL.FontObjectHolder* self, tagLOGFONTW* pLogFont)
    {
        // Fills pLogFont from the font handle in the holder's first field, passing 92 as the
        // buffer size. As with Win32 GetObject, the result is the number of bytes written, or 0 on
        // failure.
        int result = GetObject(*(HFONT__**)self, 92, pLogFont);
        return result;
    }

    internal static unsafe int ExcludeClipArea(WTL.ClipRegionHolder* self, int x1, int y1, int x2, int y2)
    {
        // Removes the rectangle from the clip region of the device context held in the first
        // field, and returns ExcludeClipRect's region-type result.
        int result = ExcludeClipRect(*(HDC__**)self, x1, y1, x2, y2);
        return result;
    }

    internal static unsafe int GetPenObject(WTL.PenObjectHolder* self, tagLOGPEN* pLogPen)
    {
        // Same pattern as GetFontObject, with 16 passed as the buffer size for the pen
        // description.
        int result = GetObject(*(HPEN__**)self, 16, pLogPen);
        return result;
    }

    internal static unsafe int GetBrushObject(WTL.BrushObjectHolder* self, tagLOGBRUSH* pLogBrush)
    {
        int result = GetObject(*(HBRUSH__**)self, 16, pLogBrush);
        return result;
    }

    /// <summary>
    /// Releases the current interface before zeroing the slot. If the order were reversed, the held
    /// reference would be lost without a release. It then returns the slot's address so a call can
    /// write a new interface pointer into the emptied holder.
    /// </summary>
    internal static unsafe ITS_MCStg.IMCContext** DetachContextPointer(ContextHolder* self)
    {
        ReleaseContext(self);
        *(ulong*)self = 0uL;
        ITS_MCStg.IMCContext** result = (ITS_MCStg.IMCContext**)self;
        return result;
    }

    /// <summary>
    /// Clears the slot without releasing anything. Using it on a holder that still owns a reference
    /// would leave that reference unreleased.
    /// </summary>
    internal static unsafe HandleSlot* ResetToNull(HandleSlot* self)
    {
        *(ulong*)self = 0uL;
        return self;
    }

    /// <summary>
    /// Loading goes LoadRectArchive -&gt; ReadRectFromArchive -&gt; ReadNm, and saving goes
    /// SaveRectArchive -&gt; WriteRectToArchive -&gt; WriteNm; the last step passes the archive
    /// first.
    /// </summary>
    internal static unsafe void LoadRectArchive(tagRECT* _obj, mcstg_helpers.CMCStgLoadArhive* _arch)
    {
        ReadRectFromArchive(_obj, _arch);
    }

    internal static unsafe void SaveRectArchive(tagRECT* _obj, mcstg_helpers.CMCStgSaveArhive* _arch)
    {
        WriteRectToArchive(_obj, _arch);
    }

    internal static unsafe void ReadRectFromArchive(tagRECT* _obj, mcstg_helpers.CMCStgLoadArhive* _arch)
    {
        ReadNm(_arch, _obj);
    }

    internal static unsafe void WriteRectToArchive(tagRECT* _obj, mcstg_helpers.CMCStgSaveArhive* _arch)
    {
        WriteNm(_arch, _obj);
    }

    /// <summary>
    /// Each release helper below reinterprets self as its base layout and forwards to the next
    /// step. For example, ReleaseGtdCalendar -&gt; ReleaseCalendar -&gt; ReleaseSetNode -&gt;
    /// ReleaseSetBase -&gt; ReleaseSetBaseCore.
    /// </summary>
    internal static unsafe void ReleaseContainer(std.ContainerBase* self)
    {
        ReleaseOrderedList((std.OrderedList*)self);
    }

    internal static unsafe void ReleaseListContainer(std.ListContainerHolder* self)
    {
        ReleaseListContainer2((std.ListContainer2*)self);
    }

    internal static unsafe void ReleaseMapContainer(ATL.MapContainerHolder* self)
    {
        ReleaseMapBase((ATL.MapContainerBase*)self);
    }

    internal static unsafe void ReleaseMapBase(ATL.MapContainerBase* self)
    {
        ReleaseMapContainerCore((ATL.MapContainerCore*)self);
    }

    internal static unsafe void ReleaseNaturalNumbersEditor(WTLControls.NumberEditors.CNaturalNumbersEditorCtrl* self)
    {
        ReleaseNumberEditor((WTLControls.NumberEditors.CNumberEditCtrl*)self);
    }

    internal static unsafe void ReleaseButtonEx(WTL.CButtonEx* self)
    {
        ReleaseButtonBase((WTL.ButtonBaseHolder*)self);
    }

    internal static void InitDayFraction()
    {
        // A day has 86400 seconds, so this stores one second as a fraction of a day (about
        // 1.157e-5), and time values counted in days can be stepped by whole seconds.
        OneSecondInDays = 1.0 / 86400.0;
    }

    internal static unsafe void ReleaseSetNode(ATL.SetNodeHolder* self)
    {
        ReleaseSetBase((ATL.SetBaseHolder*)self);
    }

    internal static unsafe void ReleaseCalendar(WTLControls.CActualCalendar* self)
    {
        ReleaseSetNode((ATL.SetNodeHolder*)self);
    }

    internal static unsafe void ReleaseSetBase(ATL.SetBaseHolder* self)
    {
        ReleaseSetBaseCore((ATL.SetBaseCore*)self);
    }

    internal static unsafe void ReleaseSortedContainer(std.SortedContainerHolder* self)
    {
        ReleaseSettingsMap((std.SettingsMap*)self);
    }

    /// <summary>
    /// Maps Buy to Buy and Sell to Sell. Any other order type returns the default (zero) value of
    /// the action enum rather than raising an error.
    /// </summary>
    internal static unsafe ITS_TradingPluginAPI.MTPA_OrdrActn MapOrderAction(ForexBoard.COrderPlacer* self, ForexBoard.eFXOrderType Type)
    {
        ITS_TradingPluginAPI.MTPA_OrdrActn result = default(ITS_TradingPluginAPI.MTPA_OrdrActn);
        ForexBoard.eFXOrderType orderType = Type;
        if (orderType == ForexBoard.eFXOrderType.Buy)
        {
            result = ITS_TradingPluginAPI.MTPA_OrdrActn.Buy;
        }
        else if (orderType == ForexBoard.eFXOrderType.Sell)
        {
            result = ITS_TradingPluginAPI.MTPA_OrdrActn.Sell;
        }
        return result;
    }

    internal static unsafe void ReleaseCollection(ATL.CollectionHolder* self)
    {
        ReleaseCollectionCore((ATL.CollectionCore*)self);
    }

    internal static unsafe void ReleaseGtdCalendar(WTLControls.CGTDCalendar* self)
    {
        ReleaseCalendar((WTLControls.CActualCalendar*)self);
    }

    internal static unsafe void ReleaseBuyButton(WTLControls.CButtonSTForBuyAction* self)
    {
        ReleaseButtonST((CButtonST*)self);
    }

    internal static unsafe void ReleaseSellButton(WTLControls.CButtonSTForSellAction* self)
    {
        ReleaseButtonST((CButtonST*)self);
    }

    internal static unsafe void ReleaseDequeContainer(std.DequeHolder* self)
    {
        ReleaseDequeCore((std.DequeContainer*)self);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBstrLessThan(_bstr_t* elem1, _bstr_t* elem2)
    {
        // Compares at most the first 10 characters, ignoring case. Two strings that match in those
        // characters are therefore not less than each other, even if they differ later.
        bool result = strnicmp(GetBstrChars(elem1), GetBstrChars(elem2), 10uL) < 0;
        return result;
    }

    internal static unsafe ATL.SafeArrayHolder* ResetSafeArrayHandle(ATL.SafeArrayHolder* self)
    {
        *(ulong*)self = 0uL;
        return self;
    }

    /// <summary>
    /// Unlocks and destroys through UnlockAndDestroySafeArray; the status it returns is not passed
    /// to the caller.
    /// </summary>
    internal static unsafe void DestroySafeArrayHandle(ATL.SafeArrayHolder* self)
    {
        int hr = UnlockAndDestroySafeArray(self);
        return;
    }

    internal static unsafe tagSAFEARRAY* GetSafeArrayPointer(ATL.SafeArrayHolder* self)
    {
        // Returns the raw array pointer without checking it, so the result is null for an empty
        // holder.
        tagSAFEARRAY* result = *(tagSAFEARRAY**)self;
        return result;
    }

    internal static unsafe void ReleaseTradingProfileHolder(TradingProfileHolder* self)
    {
        ReleaseTradingProfile(self);
    }

    /// <summary>
    /// Returns the stored pointer without a null check. GetRequiredTradingProfile is the checked
    /// variant.
    /// </summary>
    internal static unsafe ITS_TradingCenter.ITC_TradingProfile* GetTradingProfile(TradingProfileHolder* self)
    {
        ITS_TradingCenter.ITC_TradingProfile* result = *(ITS_TradingCenter.ITC_TradingProfile**)self;
        return result;
    }

    internal static unsafe ITS_TradingCenter.ITC_TradingProfile* GetRequiredTradingProfile(TradingProfileHolder* self)
    {
        // An empty slot raises a COM error through _com_issue_error with a fixed HRESULT instead
        // of returning null.
        if (*(ulong*)self == 0)
        {
            _com_issue_error(-2147467261);
        }
        ITS_TradingCenter.ITC_TradingProfile* result = *(ITS_TradingCenter.ITC_TradingProfile**)self;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEmpty(std.EmptyCollection* self)
    {
        // A collection counts as empty only when GetCollectionSize reports exactly zero.
        bool isEmpty = GetCollectionSize(self) == 0;
        bool result = isEmpty;
        return result;
    }

    internal static unsafe ProfileSetHolder* ResetProfileSetHandle(ProfileSetHolder* self)
    {
        *(ulong*)self = 0uL;
        return self;
    }

    /// <summary>
    /// Copies the pointer and then AddRefs it, so self and cp each own a reference and each must be
    /// released separately. The previous value in self is overwritten without a release, so self
    /// should be an empty holder.
    /// </summary>
    internal static unsafe ProfileSetHolder* CopyProfileSetHandle(ProfileSetHolder* self, ProfileSetHolder* cp)
    {
        *(ulong*)self = *(ulong*)cp;
        AddRefProfileSet(self);
        return self;
    }

    internal static unsafe void ReleaseProfileSetHandle(ProfileSetHolder* self)
    {
        ReleaseProfileSet(self);
        return;
    }

    /// <summary>
    /// Same release-then-zero order as DetachContextPointer. The returned address lets a call fill
    /// the holder with a fresh interface pointer.
    /// </summary>
    internal static unsafe ITS_TradingCenter.ITC_TradingProfileS** DetachProfileSetPointer(ProfileSetHolder* self)
    {
        ReleaseProfileSet(self);
        *(ulong*)self = 0uL;
        ITS_TradingCenter.ITC_TradingProfileS** result = (ITS_TradingCenter.ITC_TradingProfileS**)self;
        return result;
    }

    internal static unsafe ProfileHolder* CopyProfileHandle(ProfileHolder* self, ProfileHolder* cp)
    {
        *(ulong*)self = *(ulong*)cp;
        AddRefProfile(self);
        return self;
    }

    internal static unsafe void ReleaseProfileHandle(ProfileHolder* self)
    {
        ReleaseProfile(self);
        return;
    }

    internal static unsafe ITS_TradingCenter.ITradingCenter* GetTradingCenter(TradingCenterHolder* self)
    {
        // Same null guard as GetRequiredTradingProfile: an empty holder raises instead of
        // returning null.
        if (*(ulong*)self == 0)
        {
            _com_issue_error(-2147467261);
        }
        ITS_TradingCenter.ITradingCenter* result = *(ITS_TradingCenter.ITradingCenter**)self;
        return result;
    }

    internal static unsafe ITS_TradingCenter.ITC_TradingInfoContext* GetTradingInfoContext(TradingInfoHolder* self)
    {
        if (*(ulong*)self == 0)
        {
            _com_issue_error(-2147467261);
        }
        ITS_TradingCenter.ITC_TradingInfoContext* result = *(ITS_TradingCenter.ITC_TradingInfoContext**)self;
        return result;
    }

    internal static unsafe std.OrderedList.iterator* BeginIterator(std.OrderedList* self, std.OrderedList.iterator* where)
    {
        // Begins at the node stored in the head node's first link field, which is the same field
        // FindLeftmostOrderedListNode follows. The iterator is built in the caller's storage at
        // where, and that storage is returned.
        InitIteratorAt(where, *(std.NodePointerBase._Node**)GetOrderedListHead(self), self);
        std.OrderedList.iterator* result = where;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualConstIterator(std.OrderedList.const_iterator* self, std.OrderedList.const_iterator* _Right)
    {
        // The ternary turns the equality test into 0 or 1 and back into a bool, so the result is
        // simply the negation of AreEqualConstIterators.
        bool result = ((!AreEqualConstIterators(self, _Right)) ? 1 : 0) != 0;
        return result;
    }

    internal static unsafe void ReleaseButtonBase(WTL.ButtonBaseHolder* self)
    {
        ReleaseButtonBaseCore((WTL.ButtonBaseCore*)self);
    }

    internal static unsafe AtmTradingHolder* ResetAtmTradingHandle(AtmTradingHolder* self)
    {
        *(ulong*)self = 0uL;
        return self;
    }

    /// <summary>
    /// Copies and AddRefs in the same way as CopyProfileSetHandle. self must not already own an
    /// interface, because its old value is overwritten without a release.
    /// </summary>
    internal static unsafe AtmTradingHolder* CopyAtmTradingHandle(AtmTradingHolder* self, AtmTradingHolder* cp)
    {
        *(ulong*)self = *(ulong*)cp;
        AddRefAtmTrading(self);
        return self;
    }

    internal static unsafe void ReleaseAtmTradingHandle(AtmTradingHolder* self)
    {
        ReleaseAtmTrading(self);
    }

    /// <summary>
    /// Releases before zeroing, then returns the slot address so the holder can receive a new
    /// interface pointer.
    /// </summary>
    internal static unsafe ITS_TradingCenter.ITC_ATMTrading** DetachAtmTradingPointer(AtmTradingHolder* self)
    {
        ReleaseAtmTrading(self);
        *(ulong*)self = 0uL;
        ITS_TradingCenter.ITC_ATMTrading** result = (ITS_TradingCenter.ITC_ATMTrading**)self;
        return result;
    }

    /// <summary>
    /// Raises a COM error when the holder is empty, so callers never get a null interface from
    /// here.
    /// </summary>
    internal static unsafe ITS_TradingCenter.ITC_ATMTrading* GetAtmTrading(AtmTradingHolder* self)
    {
        if (*(ulong*)self == 0)
        {
            _com_issue_error(-2147467261);
        }
        ITS_TradingCenter.ITC_ATMTrading* result = *(ITS_TradingCenter.ITC_ATMTrading**)self;
        return result;
    }

    internal static unsafe ManualInfoHolder* ResetManualInfoHandle(ManualInfoHolder* self)
    {
        *(ulong*)self = 0uL;
        return self;
    }

    internal static unsafe void ReleaseManualInfoHandle(ManualInfoHolder* self)
    {
        ReleaseManualInfo(self);
    }

    /// <summary>
    /// Same release, zero and return-address sequence as the other detach helpers.
    /// </summary>
    internal static unsafe ITS_TradingCenter.ITC_ManualTradingInfo** DetachManualInfoPointer(ManualInfoHolder* self)
    {
        ReleaseManualInfo(self);
        *(ulong*)self = 0uL;
        ITS_TradingCenter.ITC_ManualTradingInfo** result = (ITS_TradingCenter.ITC_ManualTradingInfo**)self;
        return result;
    }

    internal static unsafe void ReleaseManualTradingHandle(ManualTradingHolder* self)
    {
        ReleaseManualTrading(self);
    }

    internal static unsafe ITS_TradingCenter.ITC_ManualTrading* GetManualTrading(ManualTradingHolder* self)
    {
        if (*(ulong*)self == 0)
        {
            _com_issue_error(-2147467261);
        }
        ITS_TradingCenter.ITC_ManualTrading* result = *(ITS_TradingCenter.ITC_ManualTrading**)self;
        return result;
    }

    internal static unsafe std.EmptyCollection* ToContainerPointer(boost.foreach_detail_.ContainerWrapper* self)
    {
        std.EmptyCollection* result = (std.EmptyCollection*)self;
        return result;
    }

    /// <summary>
    /// Node-base release chain: ReleaseListNodeBase -&gt; ReleaseNodeHandle -&gt;
    /// ReleaseNodePointer -&gt; ReleaseNodeValue -&gt; ReleaseNodeValueCore. The other node chains
    /// below follow the same shape down to their own core routine.
    /// </summary>
    internal static unsafe void ReleaseListNodeBase(std.ListNodeBaseHolder* self)
    {
        ReleaseNodeHandle((std.NodeHandleHolder*)self);
    }

    internal static unsafe void ReleaseTreeBase(std.TreeBaseHolder* self)
    {
        ReleaseListHandle((std.ListHandleHolder*)self);
    }

    internal static unsafe void ReleaseAtlNode(ATL.AtlNodeHolder* self)
    {
        ReleaseHandle((ATL.vh*)self);
    }

    internal static unsafe void ReleaseMapNodeBase(std.MapNodeBaseHolder* self)
    {
        ReleaseNodeBase((std.NodeBaseHolder*)self);
    }

    internal static unsafe void ReleaseSetNodeBase(std.SetNodeBaseHolder* self)
    {
        ReleaseNodeLink((std.NodeLinkHolder*)self);
    }

    internal static unsafe void ReleaseNodeHandle(std.NodeHandleHolder* self)
    {
        ReleaseNodePointer((std.NodePointerBase*)self);
    }

    internal static unsafe void ReleaseListHandle(std.ListHandleHolder* self)
    {
        ReleaseNodeHead((std.NodeHeadBase*)self);
    }

    internal static unsafe void ReleaseNodeBase(std.NodeBaseHolder* self)
    {
        ReleaseNodeTail((std.NodeTailBase*)self);
    }

    internal static unsafe void ReleaseNodeLink(std.NodeLinkHolder* self)
    {
        ReleaseNodeSlot((std.NodeSlotBase*)self);
    }

    internal static unsafe void ReleaseNodePointer(std.NodePointerBase* self)
    {
        ReleaseNodeValue((std.NodeValueBase*)self);
    }

    internal static unsafe void ReleaseNodeHead(std.NodeHeadBase* self)
    {
        ReleaseNodeRef((std.NodeRefBase*)self);
    }

    internal static unsafe void ReleaseNodeTail(std.NodeTailBase* self)
    {
        ReleaseNodeRoot((std.NodeRootBase*)self);
    }

    internal static unsafe void ReleaseNodeSlot(std.NodeSlotBase* self)
    {
        ReleaseNodeLeaf((std.NodeLeafBase*)self);
    }

    internal static unsafe void ReleaseNodeValue(std.NodeValueBase* self)
    {
        ReleaseNodeValueCore((std.NodeValueCore*)self);
    }

    internal static unsafe void ReleaseNodeRef(std.NodeRefBase* self)
    {
        ReleaseNodeRefCore((std.NodeRefCore*)self);
    }

    internal static unsafe void ReleaseNodeRoot(std.NodeRootBase* self)
    {
        ReleaseNodeRootCore((std.NodeRootCore*)self);
    }

    internal static unsafe void ReleaseNodeLeaf(std.NodeLeafBase* self)
    {
        ReleaseNodeLeafCore((std.NodeLeafCore*)self);
    }

    /// <summary>
    /// Returns 0 without doing anything for an empty holder. Otherwise it unlocks first, and
    /// destroys only if the unlock succeeds. The slot is cleared only after both steps succeed, so
    /// on any failure the holder keeps the array pointer and the failing HRESULT is returned.
    /// </summary>
    internal static unsafe int UnlockAndDestroySafeArray(ATL.SafeArrayHolder* self)
    {
        int hr = 0;
        if (*(ulong*)self != 0)
        {
            hr = UnlockSafeArray(self);
            if (hr >= 0)
            {
                hr = SafeArrayDestroy(*(tagSAFEARRAY**)self);
                if (hr >= 0)
                {
                    *(ulong*)self = 0uL;
                }
            }
        }
        int result = hr;
        return result;
    }

    internal static unsafe _GUID* CreateGuid()
    {
        _GUID* result = CreateGuidCore();
        return result;
    }

    /// <summary>
    /// Forwards to the const-iterator initializer, because the mutable iterator shares its layout.
    /// It then returns self so the caller can chain calls.
    /// </summary>
    internal static unsafe std.OrderedList.iterator* InitIteratorAt(std.OrderedList.iterator* self, std.NodePointerBase._Node* _Pnode, std.OrderedList* _Plist)
    {
        InitConstIteratorAt((std.OrderedList.const_iterator*)self, _Pnode, _Plist);
        return self;
    }

    internal static unsafe appearance_settings.eAppearanceSettings* GetSettingsValue(std.NodeSlotBase._Node* _Pnode)
    {
        // The pair pointer is reinterpreted as a pointer to its key, which means the enum key sits
        // at the start of each stored pair.
        appearance_settings.eAppearanceSettings* result = ToSettingsEnum(GetSettingNodeValue(_Pnode));
        return result;
    }

    internal static unsafe std.SettingsMap.iterator* FindSettingIterator(std.SettingsMap* self, std.SettingsMap.iterator* where, appearance_settings.eAppearanceSettings* _Keyval)
    {
        // Builds the iterator in the caller's storage at the node returned by FindSettingNode for
        // the key.
        InitSettingIteratorAt(where, FindSettingNode(self, _Keyval), self);
        std.SettingsMap.iterator* result = where;
        return result;
    }

    internal static unsafe std.SizeAllocator* ReturnSelf(std.SizeAllocator* self)
    {
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSettingLess(std.SettingsComparer* self, appearance_settings.eAppearanceSettings* _Left, appearance_settings.eAppearanceSettings* _Right)
    {
        // Orders settings by the numeric value of the enum keys they point to.
        bool result = ((*_Left < *_Right) ? 1 : 0) != 0;
        return result;
    }

    internal static unsafe std.SettingPair* GetSettingValueRef(std.SettingsMap.iterator* self)
    {
        std.SettingPair* result = GetSettingConstValueRef((std.SettingsMap.const_iterator*)self);
        return result;
    }

    internal static unsafe std.IteratorHolder* ResetIteratorHolder(std.IteratorHolder* self)
    {
        ResetIteratorBase((std.IteratorBaseHolder*)self);
        return self;
    }

    internal static unsafe std.IteratorBaseHolder* ResetIteratorBase(std.IteratorBaseHolder* self)
    {
        ClearIteratorBase((std._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe int UnlockSafeArray(ATL.SafeArrayHolder* self)
    {
        int result = SafeArrayUnlock(*(tagSAFEARRAY**)self);
        return result;
    }

    /// <summary>
    /// Reinterprets the node's address as a pointer to its first field, which is the link that the
    /// leftmost walks and BeginIterator read.
    /// </summary>
    internal static unsafe std.NodePointerBase._Node** GetNodeHeadLink(std.NodePointerBase._Node* _Pnode)
    {
        std.NodePointerBase._Node** result = (std.NodePointerBase._Node**)_Pnode;
        return result;
    }

    internal static unsafe std.IteratorCopyHolder* CopyAssignIterator(std.IteratorCopyHolder* self, std.IteratorCopyHolder* other)
    {
        return self;
    }

    internal static unsafe void DeleteNode(std.NodeAllocator* self, std.NodePointerBase._Node* _Ptr, ulong count)
    {
        // Frees the node memory directly with @delete.
        @delete((void*)_Ptr);
    }

    internal static unsafe void DestroyNodePointer(std.NodePointerAllocator* self, std.NodePointerBase._Node** _Ptr)
    {
        DestroyNodePointerCore(_Ptr);
    }

    internal static unsafe std.NodeHeadBase._Node** GetNodeHeadLinkAlt(std.NodeHeadBase._Node* _Pnode)
    {
        std.NodeHeadBase._Node** result = (std.NodeHeadBase._Node**)_Pnode;
        return result;
    }

    internal static unsafe std.ListContainer2.iterator* BeginListIterator(std.ListContainer2* self, std.ListContainer2.iterator* where)
    {
        // Same begin pattern as BeginIterator: the head's first link is read and the iterator is
        // built in the caller's storage.
        InitListIteratorAt(where, *(std.NodeHeadBase._Node**)GetListContainerHead(self), self);
        std.ListContainer2.iterator* result = where;
        return result;
    }

    internal static unsafe std.ListIteratorCopyHolder* CopyAssignListIterator(std.ListIteratorCopyHolder* self, std.ListIteratorCopyHolder* other)
    {
        return self;
    }

    internal static unsafe void DeleteListNode(std.ListNodeAllocator* self, std.NodeHeadBase._Node* _Ptr, ulong count)
    {
        @delete((void*)_Ptr);
    }

    internal static unsafe void DestroyListNodePointer(std.ListNodePointerAllocator* self, std.NodeHeadBase._Node** _Ptr)
    {
        DestroyListNodePointerCore(_Ptr);
    }

    internal static unsafe std.OrderedList.const_iterator* IncrementOrderedListConstIterator(std.OrderedList.const_iterator* self)
    {
        IncrementConstIterator(self);
        std.OrderedList.const_iterator* result = self;
        return result;
    }

    internal static unsafe std.NodeTailBase._Node** GetTreeHeadLink(std.NodeTailBase._Node* _Pnode)
    {
        std.NodeTailBase._Node** result = (std.NodeTailBase._Node**)_Pnode;
        return result;
    }

    internal static unsafe std.DequeContainer.iterator* BeginDequeIterator(std.DequeContainer* self, std.DequeContainer.iterator* where)
    {
        // Same begin pattern, using the head of the deque container.
        InitDequeIteratorAt(where, *(std.NodeTailBase._Node**)GetDequeHead(self), self);
        std.DequeContainer.iterator* result = where;
        return result;
    }

    internal static unsafe void DeleteTreeNode(std.TreeNodeAllocator* self, std.NodeTailBase._Node* _Ptr, ulong count)
    {
        @delete((void*)_Ptr);
    }

    internal static unsafe void DestroyTreeNodePointer(std.TreeNodePointerAllocator* self, std.NodeTailBase._Node** _Ptr)
    {
        DestroyTreeNodePointerCore(_Ptr);
    }

    internal static unsafe std.NodeSlotBase._Node** GetSetNodeLink(std.NodeSlotBase._Node* _Pnode)
    {
        std.NodeSlotBase._Node** result = (std.NodeSlotBase._Node**)_Pnode;
        return result;
    }

    internal static unsafe std.SettingsMap.iterator* BeginSettingIterator(std.SettingsMap* self, std.SettingsMap.iterator* where)
    {
        // Same begin pattern, using the head of the settings map.
        InitSettingIteratorAt(where, *(std.NodeSlotBase._Node**)GetSettingsMapHead(self), self);
        std.SettingsMap.iterator* result = where;
        return result;
    }

    internal static unsafe appearance_settings.eAppearanceSettings* ToSettingsEnum(std.SettingPair* _Val)
    {
        appearance_settings.eAppearanceSettings* result = (appearance_settings.eAppearanceSettings*)_Val;
        return result;
    }

    internal static unsafe std.SizeAllocator* CopyAssignAllocator(std.SizeAllocator* self, std.SizeAllocator* other)
    {
        return self;
    }

    internal static unsafe void DeleteSettingNode(std.SettingNodeAllocator* self, std.NodeSlotBase._Node* _Ptr, ulong count)
    {
        @delete((void*)_Ptr);
    }

    internal static unsafe void DestroySettingNodePointer(std.SettingNodePointerAllocator* self, std.NodeSlotBase._Node** _Ptr)
    {
        DestroySettingNodePointerCore(_Ptr);
    }

    internal static unsafe std.ListContainer2.iterator* InitListIteratorAt(std.ListContainer2.iterator* self, std.NodeHeadBase._Node* _Pnode, std.ListContainer2* _Plist)
    {
        InitListConstIteratorAt((std.ListContainer2.const_iterator*)self, _Pnode, _Plist);
        return self;
    }

    internal static unsafe std.ListContainer2.const_iterator* IncrementListConstIterator2(std.ListContainer2.const_iterator* self)
    {
        IncrementListConstIterator(self);
        std.ListContainer2.const_iterator* result = self;
        return result;
    }

    internal static unsafe std.SettingsMap.iterator* InitSettingIteratorAt(std.SettingsMap.iterator* self, std.NodeSlotBase._Node* _Pnode, std.SettingsMap* _Plist)
    {
        InitSettingConstIteratorAt((std.SettingsMap.const_iterator*)self, _Pnode, _Plist);
        return self;
    }

    internal static unsafe std.SettingsMap.const_iterator* IncrementSettingConstIterator(std.SettingsMap.const_iterator* self)
    {
        IncrementSettingConstIteratorCore(self);
        std.SettingsMap.const_iterator* result = self;
        return result;
    }

    internal static unsafe std.SettingsMap.const_iterator* DecrementSettingConstIterator(std.SettingsMap.const_iterator* self)
    {
        DecrementSettingConstIteratorCore(self);
        std.SettingsMap.const_iterator* result = self;
        return result;
    }

    internal static unsafe std.SetIterator* ResetSetIterator(std.SetIterator* self)
    {
        // ResetSetIterator, ResetSetIteratorHolder, ResetIteratorHolder and ResetIteratorWrapper
        // all end in ClearIteratorBase on the shared iterator base layout, and each returns self.
        ResetIteratorAux((std.IteratorAux*)self);
        return self;
    }

    internal static unsafe std.SetIteratorHolder* ResetSetIteratorHolder(std.SetIteratorHolder* self)
    {
        ResetSetIteratorHolderBase((std.SetIteratorHolderBase*)self);
        return self;
    }

    internal static unsafe std.IteratorAux* ResetIteratorAux(std.IteratorAux* self)
    {
        ClearIteratorBase((std._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe std.SetIteratorHolderBase* ResetSetIteratorHolderBase(std.SetIteratorHolderBase* self)
    {
        ClearIteratorBase((std._Iterator_base_aux*)self);
        return self;
    }

    /// <summary>
    /// Follows right links until the next node is nil, then returns the last non-nil node. _Pnode
    /// itself must be a real node, because its right link is read before any check.
    /// </summary>
    internal static unsafe std.NodePointerBase._Node* FindRightmostOrderedListNode(std.NodePointerBase._Node* _Pnode)
    {
        while (*GetNodeIsNil(*(std.NodePointerBase._Node**)GetNodeRightLink(_Pnode)) == 0)
        {
            _Pnode = *(std.NodePointerBase._Node**)GetNodeRightLink(_Pnode);
        }
        std.NodePointerBase._Node* result = _Pnode;
        return result;
    }

    internal static unsafe std.NodePointerBase._Node* FindLeftmostOrderedListNode(std.NodePointerBase._Node* _Pnode)
    {
        // Mirror of FindRightmostOrderedListNode, following the first (left) link field. For a
        // chain A -> B -> C where C's left link is nil, this returns C.
        while (*GetNodeIsNil(*(std.NodePointerBase._Node**)GetNodeHeadLink(_Pnode)) == 0)
        {
            _Pnode = *(std.NodePointerBase._Node**)GetNodeHeadLink(_Pnode);
        }
        std.NodePointerBase._Node* result = _Pnode;
        return result;
    }

    internal static unsafe void DestroyNode(std.NodeAllocator* self, std.NodePointerBase._Node* _Ptr)
    {
        DestroyNodeCore(_Ptr);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualListIterator(std.ListContainer2.const_iterator* self, std.ListContainer2.const_iterator* _Right)
    {
        // Simply the negation of AreEqualListIterators.
        bool result = ((!AreEqualListIterators(self, _Right)) ? 1 : 0) != 0;
        return result;
    }

    internal static unsafe std.SettingsMap.iterator* IncrementSettingIterator(std.SettingsMap.iterator* self)
    {
        // Advances through the const-iterator routine, because the mutable iterator shares its
        // layout.
        IncrementSettingConstIterator((std.SettingsMap.const_iterator*)self);
        std.SettingsMap.iterator* result = self;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualSettingIterator(std.SettingsMap.const_iterator* self, std.SettingsMap.const_iterator* _Right)
    {
        bool result = ((!AreEqualSettingIterators(self, _Right)) ? 1 : 0) != 0;
        return result;
    }

    internal static unsafe std.DequeContainer.iterator* InitDequeIteratorAt(std.DequeContainer.iterator* self, std.NodeTailBase._Node* _Pnode, std.DequeContainer* _Plist)
    {
        InitDequeConstIteratorAt((std.DequeContainer.const_iterator*)self, _Pnode, _Plist);
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualDequeIterator(std.DequeContainer.const_iterator* self, std.DequeContainer.const_iterator* _Right)
    {
        bool result = ((!AreEqualDequeIterators(self, _Right)) ? 1 : 0) != 0;
        return result;
    }

    internal static unsafe std.NodeHeadBase._Node* FindRightmostListNode2(std.NodeHeadBase._Node* _Pnode)
    {
        // Same rightmost walk as FindRightmostOrderedListNode, applied to list nodes.
        while (*GetListNodeIsNil(*(std.NodeHeadBase._Node**)GetListNodeRightLink(_Pnode)) == 0)
        {
            _Pnode = *(std.NodeHeadBase._Node**)GetListNodeRightLink(_Pnode);
        }
        std.NodeHeadBase._Node* result = _Pnode;
        return result;
    }

    internal static unsafe std.NodeHeadBase._Node* FindLeftmostListNode2(std.NodeHeadBase._Node* _Pnode)
    {
        while (*GetListNodeIsNil(*(std.NodeHeadBase._Node**)GetNodeHeadLinkAlt(_Pnode)) == 0)
        {
            _Pnode = *(std.NodeHeadBase._Node**)GetNodeHeadLinkAlt(_Pnode);
        }
        std.NodeHeadBase._Node* result = _Pnode;
        return result;
    }

    internal static unsafe void DestroyListNode(std.ListNodeAllocator* self, std.NodeHeadBase._Node* _Ptr)
    {
        DestroyListNodeCore(_Ptr);
    }

    internal static unsafe std.NodeTailBase._Node* FindRightmostDequeNode(std.NodeTailBase._Node* _Pnode)
    {
        // Same rightmost walk, applied to deque tree nodes. The starting node must not be nil.
        while (*GetTreeNodeIsNil(*(std.NodeTailBase._Node**)GetTreeNodeRightLink(_Pnode)) == 0)
        {
            _Pnode = *(std.NodeTailBase._Node**)GetTreeNodeRightLink(_Pnode);
        }
        std.NodeTailBase._Node* result = _Pnode;
        return result;
    }

    internal static unsafe std.NodeTailBase._Node* FindLeftmostDequeNode(std.NodeTailBase._Node* _Pnode)
    {
        while (*GetTreeNodeIsNil(*(std.NodeTailBase._Node**)GetTreeHeadLink(_Pnode)) == 0)
        {
            _Pnode = *(std.NodeTailBase._Node**)GetTreeHeadLink(_Pnode);
        }
        std.NodeTailBase._Node* result = _Pnode;
        return result;
    }

    internal static unsafe void DestroyTreeNode(std.TreeNodeAllocator* self, std.NodeTailBase._Node* _Ptr)
    {
        DestroyTreeNodeCore(_Ptr);
    }

    internal static unsafe std.NodeSlotBase._Node* FindRightmostSettingNode(std.NodeSlotBase._Node* _Pnode)
    {
        // Same rightmost walk, applied to setting nodes.
        while (*GetSettingNodeIsNil(*(std.NodeSlotBase._Node**)GetSettingNodeRightLink(_Pnode)) == 0)
        {
            _Pnode = *(std.NodeSlotBase._Node**)GetSettingNodeRightLink(_Pnode);
        }
        std.NodeSlotBase._Node* result = _Pnode;
        return result;
    }

    internal static unsafe std.NodeSlotBase._Node* FindLeftmostSettingNode(std.NodeSlotBase._Node* _Pnode)
    {
        // Leftmost walk over setting nodes through GetSetNodeLink's first-field link.
        while (*GetSettingNodeIsNil(*(std.NodeSlotBase._Node**)GetSetNodeLink(_Pnode)) == 0)
        {
            _Pnode = *(std.NodeSlotBase._Node**)GetSetNodeLink(_Pnode);
        }
        std.NodeSlotBase._Node* result = _Pnode;
        return result;
    }

    internal static unsafe ulong GetMaxSize(std.SizeAllocator* self)
    {
        // The limit constant is positive, so the first branch is always taken and the result is
        // always this constant.
        ulong limit = 1152921504606846975uL;
        ulong size;
        if (0uL < limit)
        {
            size = limit;
        }
        else
        {
            size = 1uL;
        }
        ulong result = size;
        return result;
    }

    internal static unsafe std.NodeSlotBase._Node* AllocateSettingNodes(std.SettingNodeAllocator* self, ulong _Count)
    {
        // Forwards the count with a null placement hint.
        std.NodeSlotBase._Node* result = AllocateSettingNodesCore(_Count, null);
        return result;
    }

    internal static unsafe void DeallocateSettingNode(std.SettingNodeAllocator* self, std.NodeSlotBase._Node* _Ptr)
    {
        DeallocateSettingNodeCore(_Ptr);
    }

    internal static unsafe void ConstructSettingNode(std.SettingNodePointerAllocator* self, std.NodeSlotBase._Node** _Ptr, std.NodeSlotBase._Node** _Val)
    {
        ConstructSettingNodeCore(_Ptr, _Val);
    }

    internal static unsafe std.DequeContainer.const_iterator* IncrementDequeConstIterator(std.DequeContainer.const_iterator* self)
    {
        IncrementDequeConstIteratorCore(self);
        std.DequeContainer.const_iterator* result = self;
        return result;
    }

    internal static unsafe std.IteratorWrapper* ResetIteratorWrapper(std.IteratorWrapper* self)
    {
        ResetIteratorWrapperBase((std.IteratorWrapperBase*)self);
        return self;
    }

    internal static unsafe std.IteratorWrapperBase* ResetIteratorWrapperBase(std.IteratorWrapperBase* self)
    {
        ClearIteratorBase((std._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe ProfileHolder* InitProfileFromTrading(ProfileHolder* self, ForexBoard.CFXTTrading* trading)
    {
        *(ulong*)self = 0uL;
        int hr = QueryProfileInterface(self, trading);
        // A negative HRESULT is raised through _com_issue_error unless it equals -2147467262. That
        // one failure, and every non-negative result, return normally with whatever the query left
        // in the slot.
        if (hr < 0 && hr != -2147467262)
        {
            _com_issue_error(hr);
        }
        ProfileHolder* result = self;
        return result;
    }

    internal static unsafe boost.IteratorType* GetNullIterator(std.EmptyCollection* collection)
    {
        // This and each GetNull helper below return null regardless of their arguments, and none
        // of their arguments is read.
        boost.IteratorType* result = null;
        return result;
    }

    internal static unsafe boost.mpl.SequenceType* GetNullSequence(boost.IteratorType* iterator)
    {
        boost.mpl.SequenceType* result = null;
        return result;
    }

    internal static unsafe boost.mpl.ElementType* GetNullElement(std.EmptyCollection* collection, int tag)
    {
        boost.mpl.ElementType* result = null;
        return result;
    }

    internal static unsafe boost.mpl.TransformType* GetNullTransform(boost.mpl.SequenceType* sequence, boost.mpl.ElementType* element)
    {
        boost.mpl.TransformType* result = null;
        return result;
    }

    internal static unsafe boost.@foreach.CollectionTag* GetNullForeachCollection(std.EmptyCollection** collection, boost_foreach_argument_dependent_lookup_hack tag)
    {
        boost.@foreach.CollectionTag* result = null;
        return result;
    }

    internal static unsafe boost.mpl.CursorType* GetNullForeachCursor(boost.@foreach.CollectionTag* collection)
    {
        boost.mpl.CursorType* result = null;
        return result;
    }

    internal static unsafe boost.@foreach.RangeTag* GetNullForeachRange(std.EmptyCollection** collection, boost_foreach_argument_dependent_lookup_hack tag)
    {
        boost.@foreach.RangeTag* result = null;
        return result;
    }

    internal static unsafe boost.mpl.PairType* GetNullForeachPair(boost.mpl.CursorType* cursor, boost.@foreach.RangeTag* range)
    {
        boost.mpl.PairType* result = null;
        return result;
    }

    internal static unsafe boost.mpl.ResultType* GetNullSequenceResult(boost.mpl.TransformType* transform, boost.mpl.PairType* pair)
    {
        boost.mpl.ResultType* result = null;
        return result;
    }

    internal static unsafe boost.mpl.PredicateType* GetNullPredicate(std.EmptyCollection* collection)
    {
        boost.mpl.PredicateType* result = null;
        return result;
    }

    internal static unsafe boost.foreach_detail_.ForeachState* GetNullForeachState(std.EmptyCollection* collection, boost.mpl.PredicateType* predicate)
    {
        boost.foreach_detail_.ForeachState* result = null;
        return result;
    }
}
