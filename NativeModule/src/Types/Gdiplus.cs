// Gdiplus: the empty native structs (reached by raw offsets) that Module1 names.
namespace Gdiplus
{
    internal struct Bitmap { }
    internal struct Image { }
}
