// WTLControls: the empty native structs (reached by raw offsets) and enums that Module1 names.
namespace WTLControls
{
    internal struct CActualCalendar { }
    internal struct CButtonSTForBuyAction { }
    internal struct CButtonSTForSellAction { }
    internal struct CButtonSTRendererEx { }
    internal struct CColorPairs { }
    internal struct CGTDCalendar { }
    internal enum eColorType { BkIn, BkOut }
}

namespace WTLControls.NumberEditors
{
    internal struct CNaturalNumbersEditorCtrl { }
    internal struct CNumberEditCtrl { }
    internal struct INumberEditorHost { internal enum eFormats { } }
}
