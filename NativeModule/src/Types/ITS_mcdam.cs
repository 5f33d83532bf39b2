// ITS_mcdam: the empty native structs (reached by raw offsets) that Module1 names.
namespace ITS_mcdam
{
    internal struct IBufferGetData { }
    internal struct IBufferGetPriceVolumes { }
    internal struct ImcSeria { }
    internal struct ImcSeriaDataAccess { }
    internal struct ImcSeriesManage { }
    internal struct IRequestInfo { }
}
