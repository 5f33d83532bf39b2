// ForexBoard: the empty native structs (reached by raw offsets) and enums that Module1 names.
namespace ForexBoard
{
    internal struct CDatabaseWrapper { }
    internal struct CFXTProfile { }
    internal struct CFXTSymbolList
    {
        internal struct lessPosition { }
        internal struct StoredData { }
        internal struct SymbolFinderByInfo { }
        internal struct SymbolFinderByName { }
        internal struct TSymbolInfo { }
    }
    internal struct CFXTTrading { }
    internal struct COrderConfirmationDlg { internal struct CCtrlsLayout { } }
    internal struct COrderPlacer { }
    internal struct CProfileDataSink { }
    internal struct CTradingProfiles { }
    internal enum eFXOrderType { Buy, Sell }
    internal struct IFXTCurrentState { }
    internal struct IFXTSymbol { }
    internal struct IFXTSymbolList { }
    internal struct SymbolFinder { }
    internal struct SymbolInfo { }
}
