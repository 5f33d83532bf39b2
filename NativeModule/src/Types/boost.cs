// boost: the empty native structs (reached by raw offsets) that Module1 names.
namespace boost
{
    internal struct adp { }
    internal struct aen { }
    internal struct alp { }
    internal struct aly { }
    internal struct amb { }
    internal struct amk { }
    internal struct amn { }
    internal struct amw { }
    internal struct bad_weak_ptr { }
    internal struct cb { }
    internal struct exception { }
    internal struct IteratorType { }
    internal struct nq { }
    internal struct ns { }
    internal struct qi { }
    internal struct qj { }
    internal struct RequestHandlerSharedFromThis { }
    internal struct RequestHandlerSharedPtr { }
    internal struct RequestHandlerWeakPtr { }
    internal struct ri { }
    internal struct SessionsSinkIntrusivePtr { }
    internal struct zl { }
}

namespace boost._bi
{
    internal struct aed { internal long t; }
    internal struct aff { }
    internal struct afi { }
    internal struct list0 { }
    internal struct mb { internal long t; }
    internal struct me { }
    internal struct np { }
    internal struct nt { }
    internal struct qo { }
    internal struct qp { }
    internal struct qx { }
    internal struct qy { }
    internal struct qz { }
    internal struct ra { }
    internal struct rb { }
    internal struct rc { }
    internal struct re { }
    internal struct rf { }
    internal struct rg { }
    internal struct rv { }
    internal struct rx { }
    internal struct ry { }
}

namespace boost._mfi
{
    internal struct adt { }
    internal struct adv { }
    internal struct aea { }
    internal struct mc { }
    internal struct qk { }
    internal struct qq { }
}

namespace boost.detail
{
    internal struct amz { }
    internal struct ana { }
    internal struct anb { }
    internal struct cm { }
    internal struct MpPointerHolder { }
    internal struct NcPointerHolder { }
    internal struct NmPointerHolder { }
    internal struct NoPointerHolder { }
    internal struct shared_count { }
    internal struct sp_counted_base { }
    internal struct sp_empty { }
    internal struct weak_count { }
}

namespace boost.exception_detail
{
    internal struct error_info_container { }
    internal struct sm { }
}

namespace boost.@foreach
{
    internal struct als { }
    internal struct alu { }
    internal struct ame { }
    internal struct amg { }
    internal struct amq { }
    internal struct ams { }
    internal struct CollectionTag { }
    internal struct RangeTag { }
}

namespace boost.foreach_detail_
{
    internal struct akn { }
    internal struct ako { }
    internal struct akp { }
    internal struct alx { }
    internal struct alz { }
    internal struct amj { }
    internal struct aml { }
    internal struct amv { }
    internal struct amx { }
    internal struct auto_any_base { }
    internal struct ContainerWrapper { }
    internal struct ForeachCollectionNq { }
    internal struct ForeachCollectionNr { }
    internal struct ForeachCollectionNs { }
    internal struct ForeachCollectionNx { }
    internal struct ForeachState { }
}

namespace boost.mpl
{
    internal struct alq { }
    internal struct alr { }
    internal struct alt { }
    internal struct alv { }
    internal struct alw { }
    internal struct amc { }
    internal struct amd { }
    internal struct amf { }
    internal struct amh { }
    internal struct ami { }
    internal struct amo { }
    internal struct amp { }
    internal struct amr { }
    internal struct amt { }
    internal struct amu { }
    internal struct CursorType { }
    internal struct ElementType { }
    internal struct PairType { }
    internal struct PredicateType { }
    internal struct qh { }
    internal struct ResultType { }
    internal struct SequenceType { }
    internal struct TransformType { }
}

namespace boost.noncopyable_
{
    internal struct noncopyable { }
}
