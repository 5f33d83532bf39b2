// PowerLanguage: the empty native structs (reached by raw offsets), enums and managed types that Module1 names.
namespace PowerLanguage
{
    internal enum EResolution { }
    internal class InstrumentDataRequest { public string DataFeed { get; set; } }
    internal interface ISymbolsStorage { }
    internal interface ISymbolsStorageCallback { }
}

namespace PowerLanguage.PLDataLoader
{
    internal delegate void SendDataDelegate();
}

namespace PowerLanguage.PLDataLoader.n
{
    internal struct BarPage { }
    internal struct PriceVolumePage { }
}

namespace PowerLanguage.PLDataLoader.Native
{
    internal struct CDataLoaderHost { }
    internal struct CRequestHandlerImpl { }
    internal struct CRequestInfoWrapper { }
    internal struct CSessionsStorage { }
    internal struct raw_symbol_info { }
}

namespace PowerLanguage.PLDataLoader.Native.details
{
    internal struct sessions_sink { }
    internal struct sink { }
}
