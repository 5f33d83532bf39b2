// ITS_MCPropDS: the empty native structs (reached by raw offsets) that Module1 names.
namespace ITS_MCPropDS
{
    internal struct IMCPropertyContext { }
}
