// Stand-in for AutoMapper 3.x: the resolver contract the parts implement for a member whose
// value is worked out by their own code (ResolveUsing<T>() or ResolveUsing(resolver)).

namespace AutoMapper
{
    /// <summary>
    /// Works out a destination member's value from the source value it is given.
    /// </summary>
    public interface IValueResolver
    {
        /// <summary>
        /// Returns the resolved value; <paramref name="source"/> carries the source value (the
        /// whole source object, or the member picked by FromMember) and the mapping context.
        /// </summary>
        ResolutionResult Resolve(ResolutionResult source);
    }
}
