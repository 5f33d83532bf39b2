// BugSlayerUtil: the empty native structs (reached by raw offsets) that Module1 names.
namespace BugSlayerUtil
{
    internal struct Builder { }
    internal struct CComAutoCriticalSection { }
    internal struct Formatter { }
    internal struct PerfomanceCounter { }
    internal struct ProcessResult { }
    internal struct SaveLastError { }
}

namespace BugSlayerUtil.BuilderHelp
{
    internal struct gc { }
    internal struct gh { }
}
