// CritSecHelper: the empty native structs (reached by raw offsets) that Module1 names.
namespace CritSecHelper
{
    internal struct mr { }
}
