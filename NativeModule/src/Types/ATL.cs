// ATL: the empty native structs (reached by raw offsets) that Module1 names.
namespace ATL
{
    internal struct _ATL_CATMAP_ENTRY { }
    internal struct _ATL_INTMAP_ENTRY { }
    internal struct _ATL_WIN_MODULE70 { }
    internal struct _stdcallthunk { }
    internal struct aai { }
    internal struct adq { }
    internal struct akh { }
    internal struct akl { }
    internal struct akm { }
    internal struct AtlCollection { }
    internal struct AtlCollectionBase { }
    internal struct AtlNodeHolder { }
    internal struct AtlObject { }
    internal struct AtlPointerHolder { }
    internal struct ATLSTRINGRESOURCEIMAGE { }
    internal struct CAtlException { }
    internal struct CAtlWinModule { }
    internal struct CComAutoCriticalSection { }
    internal struct CComAutoDeleteCriticalSection { }
    internal struct CComBSTR { }
    internal struct CComCriticalSection { }
    internal struct CComModule { }
    internal struct CComObjectRootBase { }
    internal struct CComSafeArray { }
    internal struct CComSafeDeleteCriticalSection { }
    internal struct CComTypeInfoHolder { }
    internal struct CDynamicStdCallThunk { }
    internal struct CMessageMap { }
    internal struct CollectionBase { }
    internal struct CollectionCore { }
    internal struct CollectionHolder { }
    internal struct CSimpleStringT { }
    internal struct CStringT { }
    internal struct CWindow { }
    internal struct IAtlStringMgr { }
    internal struct ir { }
    internal struct MapContainerBase { }
    internal struct MapContainerCore { }
    internal struct MapContainerHolder { }
    internal struct mg { }
    internal struct mi { }
    internal struct ne { }
    internal struct ProvideClassInfoHolder { }
    internal struct ps { }
    internal struct RefCounter { }
    internal struct rp { }
    internal struct SafeArrayHolder { }
    internal struct SetBaseCore { }
    internal struct SetBaseHolder { }
    internal struct SetNodeHolder { }
    internal struct SymbolListBase { }
    internal struct ta { }
    internal struct TypeInfo2ComPtr { }
    internal struct TypeInfo2ComPtrBase { }
    internal struct TypeInfoComPtr { }
    internal struct TypeInfoComPtrBase { }
    internal struct UnknownComPtr { }
    internal struct UnknownComPtrBase { }
    internal struct vg { }
    internal struct vh { }
    internal struct vj { }
    internal struct vm { }
    internal struct vs { }
    internal struct wj { }
    internal struct zn { }
    internal struct zo { }
    internal struct zr { }
}

namespace ATL._ATL_SAFE_ALLOCA_IMPL
{
    internal struct pm { }
}
