// ITS_MCStg: the empty native structs (reached by raw offsets) that Module1 names.
namespace ITS_MCStg
{
    internal struct IMCContext { }
    internal struct IMCPersist { }
    internal struct IMCStorage { }
}
