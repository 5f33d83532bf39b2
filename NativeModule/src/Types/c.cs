// c: the empty native structs (reached by raw offsets) that Module1 names.
namespace c
{
    internal struct ql { }
}
