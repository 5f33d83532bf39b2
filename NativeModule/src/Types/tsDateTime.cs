// tsDateTime: the empty native structs (reached by raw offsets) and enums that Module1 names.
namespace tsDateTime
{
    internal enum EDayOfWeek { }
    internal enum EMonth { }
    internal struct SDateTime { }
    internal struct TDate { }
}
