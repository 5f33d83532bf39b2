// ts: the empty native structs (reached by raw offsets) that Module1 names.
namespace ts
{
    internal struct SNanoDT { }
    internal struct SVariantFieldArray { }
}
