// d: the empty native structs (reached by raw offsets) that Module1 names.
namespace d
{
    internal struct adu { }
    internal struct adw { }
    internal struct aeb { }
}
