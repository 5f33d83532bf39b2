// ITS_TradingCenter: the empty native structs (reached by raw offsets) that Module1 names.
namespace ITS_TradingCenter
{
    internal struct ITC_ATMTrading { }
    internal struct ITC_ManualTrading { }
    internal struct ITC_ManualTradingInfo { }
    internal struct ITC_TradingInfoContext { }
    internal struct ITC_TradingProfile { }
    internal struct ITC_TradingProfileS { }
    internal struct ITradingCenter { }
}
