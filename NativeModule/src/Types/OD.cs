// OD: the empty native structs (reached by raw offsets) that Module1 names.
namespace OD
{
    internal struct CBrushDC { }
}
