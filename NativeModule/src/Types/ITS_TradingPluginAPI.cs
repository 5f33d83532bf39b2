// ITS_TradingPluginAPI: the enums that Module1 names.
namespace ITS_TradingPluginAPI
{
    internal enum MTPA_OrdrActn { Buy = 1, Sell = 2 }
    internal enum MTPA_OrdrCtgry { Market, Limit, Stop, StopLimit }
    internal enum MTPA_OrdrTimeInForce { }
}
