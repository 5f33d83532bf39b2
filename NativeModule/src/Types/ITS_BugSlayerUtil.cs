// ITS_BugSlayerUtil: the empty native structs (reached by raw offsets) that Module1 names.
namespace ITS_BugSlayerUtil
{
    internal struct IBugSlayer { }
}
