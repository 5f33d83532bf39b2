// std: the empty native structs (reached by raw offsets) that Module1 names.
namespace std
{
    internal struct _Aux_cont { }
    internal struct _Container_base_aux { }
    internal struct _Different_checked_iterator_base_type_tag { }
    internal struct _Iterator_base_aux { }
    internal struct _Nonscalar_ptr_iterator_tag { }
    internal struct _Range_checked_iterator_tag { }
    internal struct _Scalar_ptr_iterator_tag { }
    internal struct _Unchanged_checked_iterator_base_type_tag { }
    internal struct _Undefined_move_tag { }
    internal struct aad { }
    internal struct aaq { }
    internal struct abi { }
    internal struct abj { }
    internal struct abl { }
    internal struct abu { }
    internal struct abv { }
    internal struct abx { }
    internal struct aby { }
    internal struct abz { }
    internal struct aca { }
    internal struct adx { }
    internal struct ady { internal struct const_iterator { } internal struct iterator { internal long aux, node; } }
    internal struct aek { }
    internal struct aeq { }
    internal struct aer { }
    internal struct aes { }
    internal struct aet { internal struct _Node { } }
    internal struct aeu { }
    internal struct aev { }
    internal struct aew { }
    internal struct aex { }
    internal struct aey { }
    internal struct aez { }
    internal struct afb { }
    internal struct afc { }
    internal struct akd { internal struct const_iterator { } internal struct iterator { } }
    internal struct ake { internal struct const_iterator { } internal struct iterator { } }
    internal struct akf { }
    internal struct akg { }
    internal struct aki { }
    internal struct akj { }
    internal struct akq { }
    internal struct akr { }
    internal struct aks { }
    internal struct akt { }
    internal struct aku { }
    internal struct akv { }
    internal struct akw { internal struct _Node { } }
    internal struct akx { internal struct _Node { } }
    internal struct aky { }
    internal struct akz { }
    internal struct ala { }
    internal struct alb { }
    internal struct alc { }
    internal struct ald { }
    internal struct ale { }
    internal struct alg { }
    internal struct alh { }
    internal struct alj { }
    internal struct alk { }
    internal struct all { }
    internal struct alm { }
    internal struct aln { }
    internal struct alo { }
    internal struct AuxAllocator { }
    internal struct ax { internal struct const_iterator { } internal struct iterator { } }
    internal struct bidirectional_iterator_tag { }
    internal struct bl { internal struct const_iterator { } internal struct iterator { } }
    internal struct bp { internal struct const_iterator { } internal struct iterator { } }
    internal struct br { }
    internal struct bs { internal struct const_iterator { } internal struct iterator { } }
    internal struct CharAllocator { }
    internal struct ContainerBase { }
    internal struct DequeContainer { internal struct const_iterator { } internal struct iterator { } }
    internal struct DequeHolder { }
    internal struct EmptyCollection { }
    internal struct exception { }
    internal struct ForeachNc { internal struct NodeConstIterator { } internal struct NodeIterator { } }
    internal struct ForeachNm { }
    internal struct ForeachNo { }
    internal struct gm { }
    internal struct go { internal struct _Node { } }
    internal struct gp { }
    internal struct gq { }
    internal struct gy { }
    internal struct gz { }
    internal struct ha { }
    internal struct hb { }
    internal struct hc { }
    internal struct hd { }
    internal struct he { }
    internal struct hf { }
    internal struct hg { }
    internal struct hi { }
    internal struct hp { }
    internal struct hq { }
    internal struct hs { }
    internal struct ht { internal struct _Node { } }
    internal struct hu { }
    internal struct hv { }
    internal struct hw { }
    internal struct hx { }
    internal struct hy { }
    internal struct hz { }
    internal struct ia { }
    internal struct ic { }
    internal struct ik { internal struct _Node { } }
    internal struct il { }
    internal struct im { }
    internal struct IntAllocator { }
    internal struct io { }
    internal struct ip { }
    internal struct iq { }
    internal struct ir { }
    internal struct it { }
    internal struct IteratorAux { }
    internal struct IteratorBaseHolder { }
    internal struct IteratorBaseRef { }
    internal struct IteratorCopyHolder { }
    internal struct IteratorHolder { }
    internal struct IteratorRechecker { }
    internal struct IteratorRecheckerBase { }
    internal struct IteratorRef { }
    internal struct IteratorWrapper { }
    internal struct IteratorWrapperBase { }
    internal struct LessUIntComparer { }
    internal struct ListAllocator { }
    internal struct ListAllocatorBase { }
    internal struct ListBase { }
    internal struct ListClearer { }
    internal struct ListContainer { internal struct const_iterator { } internal struct iterator { } }
    internal struct ListContainer2 { internal struct const_iterator { } internal struct iterator { } }
    internal struct ListContainerHolder { }
    internal struct ListHandleHolder { }
    internal struct ListHead { }
    internal struct ListIteratorCopyHolder { }
    internal struct ListLink { internal struct _Node { } }
    internal struct ListNodeAllocator { }
    internal struct ListNodeBase { }
    internal struct ListNodeBaseHolder { }
    internal struct ListNodePointerAllocator { }
    internal struct ListNodeTail { }
    internal struct ListRoot { }
    internal struct ListStorage { }
    internal struct ListStorageBase { }
    internal struct ma { }
    internal struct MapNodeBaseHolder { }
    internal struct mf { }
    internal struct mn { }
    internal struct mw { }
    internal struct NodeAllocator { }
    internal struct NodeAllocatorBinding { }
    internal struct NodeAllocatorRef { }
    internal struct NodeBaseHolder { }
    internal struct NodeHandleHolder { }
    internal struct NodeHeadBase { internal struct _Node { } }
    internal struct NodeLeafBase { }
    internal struct NodeLeafCore { }
    internal struct NodeLinkHolder { }
    internal struct NodeList { internal struct _Node { } }
    internal struct NodePointerAllocator { }
    internal struct NodePointerBase { internal struct _Node { } }
    internal struct NodePtrAllocator { }
    internal struct NodeRefBase { }
    internal struct NodeRefCore { }
    internal struct NodeRootBase { }
    internal struct NodeRootCore { }
    internal struct NodeSlotBase { internal struct _Node { } }
    internal struct NodeTailBase { internal struct _Node { } }
    internal struct NodeValueBase { }
    internal struct NodeValueCore { }
    internal struct OdHolder { }
    internal struct OiBase { }
    internal struct OiBaseTarget { }
    internal struct OjBase { }
    internal struct OjBaseTarget { }
    internal struct OlAllocator { }
    internal struct OlAllocatorBinding { }
    internal struct OlBase { internal struct _Node { } }
    internal struct OmBase { }
    internal struct OoBase { }
    internal struct OqBase { }
    internal struct OrderedList { internal struct const_iterator { } internal struct iterator { } }
    internal struct OsBase { }
    internal struct OsBaseTarget { }
    internal struct OuBase { }
    internal struct OuBaseTarget { }
    internal struct OwHolder { }
    internal struct OxChars { }
    internal struct OyBase { }
    internal struct OyBaseTarget { }
    internal struct OzBase { }
    internal struct PaBase { }
    internal struct PbIterator { }
    internal struct pc { }
    internal struct PcIterator { }
    internal struct PlChars { }
    internal struct random_access_iterator_tag { }
    internal struct ru { }
    internal struct SessionsMap { internal struct const_iterator { } internal struct iterator { } }
    internal struct SessionsStorageAutoPtr { }
    internal struct SetIterator { }
    internal struct SetIteratorHolder { }
    internal struct SetIteratorHolderBase { }
    internal struct SetNodeBaseHolder { }
    internal struct SettingNodeAllocator { }
    internal struct SettingNodePointerAllocator { }
    internal struct SettingPair { }
    internal struct SettingsComparer { }
    internal struct SettingsMap { internal struct const_iterator { } internal struct iterator { } }
    internal struct SizeAllocator { }
    internal struct SizeTraits { }
    internal struct SortedContainerHolder { }
    internal struct StoredDataVector { }
    internal struct StoredSymbolSet { }
    internal struct StringLess { }
    internal struct StringMap { internal struct const_iterator { } internal struct iterator { } }
    internal struct StringValue { }
    internal struct sw { internal struct const_iterator { } internal struct iterator { } }
    internal struct sx { }
    internal struct sy { }
    internal struct SymbolInfoAllocator { }
    internal struct SymbolInfoMapNodeAllocator { }
    internal struct SymbolInfoMapNodeBase { internal struct _Node { } }
    internal struct SymbolInfoMapNodePointerAllocator { }
    internal struct SymbolInfoMapPointerBase { }
    internal struct SymbolInfoMapValueBase { }
    internal struct SymbolInfoForeachRange
    {
        internal struct CheckedCursor { }
        internal struct Cursor { }
        internal struct RangeCursor { }
        internal struct UncheckedCursor { }
    }
    internal struct ExchangeMap { internal struct const_iterator { } internal struct iterator { } }
    internal struct SymbolInfoMap { internal struct const_iterator { } internal struct iterator { } }
    internal struct SymbolInfoVector { }
    internal struct SymbolInfoVectorBase { }
    internal struct SymbolInfoVectorRef { internal struct const_iterator { } internal struct iterator { } }
    internal struct tb { }
    internal struct tc { }
    internal struct td { }
    internal struct te { internal struct _Node { } }
    internal struct tf { }
    internal struct tg { }
    internal struct to { }
    internal struct tp { }
    internal struct tq { }
    internal struct TreeBaseHolder { }
    internal struct TreeNodeAllocator { }
    internal struct TreeNodePointerAllocator { }
    internal struct tt { }
    internal struct tu { }
    internal struct UIntHolder { }
    internal struct VectorBaseHolder { }
    internal struct VectorBaseRefHolder { }
    internal struct vf { }
    internal struct vq { }
    internal struct vs { internal struct const_iterator { } internal struct iterator { } }
    internal struct vu { internal struct const_iterator { } internal struct iterator { } }
    internal struct vv { }
    internal struct wd { }
    internal struct wg { }
    internal struct wj { }
    internal struct wk { }
    internal struct wl { }
    internal struct wm { internal struct _Node { } }
    internal struct wn { }
    internal struct wo { }
    internal struct wp { }
    internal struct wq { internal struct _Node { } }
    internal struct wr { internal struct _Node { } }
    internal struct ws { internal struct _Node { } }
    internal struct wt { }
    internal struct wu { }
    internal struct wv { }
    internal struct ww { }
    internal struct wx { }
    internal struct xe { }
    internal struct xf { }
    internal struct xm { }
    internal struct xn { }
    internal struct xo { }
    internal struct xv { }
    internal struct xw { }
    internal struct xz { }
    internal struct ya { }
    internal struct yc { }
    internal struct yd { }
    internal struct yf { }
    internal struct yg { }
    internal struct yh { }
    internal struct yi { }
    internal struct yj { }
    internal struct yk { }
    internal struct yl { }
    internal struct ym { }
    internal struct yn { }
    internal struct yo { }
    internal struct zs { }
}

namespace std.aaz
{
    internal struct _Node { }
}

namespace std.aba
{
    internal struct _Node { }
}

namespace std.abb
{
    internal struct _Node { }
}

namespace std.kt
{
    internal struct _Node { }
}

namespace std.mu
{
    internal struct _Node { }
}

namespace std.StringNodeHolder
{
    internal struct _Node { }
}
