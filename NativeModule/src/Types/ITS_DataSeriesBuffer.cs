// ITS_DataSeriesBuffer: the empty native structs (reached by raw offsets) that Module1 names.
namespace ITS_DataSeriesBuffer
{
    internal struct SBar { }
    internal struct SPriceVolume { }
}
