// ITS_tsudfcom: the empty native structs (reached by raw offsets) that Module1 names.
namespace ITS_tsudfcom
{
    internal struct ItsField { }
    internal struct ItsTable { }
}
