// ITS_qmStorage: the empty native structs (reached by raw offsets) that Module1 names.
namespace ITS_qmStorage
{
    internal struct IqmDictionary { }
    internal struct IqmExpirationDateCalculator { }
    internal struct IqmStorageNotify { }
}
