// mcstg_helpers: the empty native structs (reached by raw offsets) that Module1 names.
namespace mcstg_helpers
{
    internal struct CMCStgLoadArhive { }
    internal struct CMCStgSaveArhive { }
}

namespace mcstg_helpers.serialization
{
    internal struct PropertyLoadArchive { }
    internal struct PropertySaveArchive { }
}
