// usersink_helper: the empty native structs (reached by raw offsets) that Module1 names.
namespace usersink_helper.details
{
    internal struct rq { }
}
