// common_res: the empty native structs (reached by raw offsets) that Module1 names.
namespace common_res
{
    internal struct CCommonRes { }
}
