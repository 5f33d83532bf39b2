// sink_helper: the empty native structs (reached by raw offsets) that Module1 names.
namespace sink_helper.details
{
    internal struct rr { }
}
