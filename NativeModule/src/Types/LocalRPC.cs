// LocalRPC: the empty native structs (reached by raw offsets) that Module1 names.
namespace LocalRPC
{
    internal struct CTaskCounter { }
    internal struct empty_func { }
    internal struct nr { }
    internal struct nu { }
    internal struct nv { }
    internal struct rj { }
    internal struct rm { }
    internal struct rn { }
}

namespace LocalRPC.k
{
    internal struct CFakeEvent { }
}
