// Stand-in for AutoMapper 3.x: the typed resolver base class the parts extend with ResolveCore.

namespace AutoMapper
{
    /// <summary>
    /// A resolver that turns a typed source value into a typed destination value.
    /// </summary>
    /// <typeparam name="TSource">Type of the source value handed to the resolver.</typeparam>
    /// <typeparam name="TDestination">Type of the resolved value.</typeparam>
    public abstract class ValueResolver<TSource, TDestination> : IValueResolver
    {
        /// <summary>
        /// Casts the source value to <typeparamref name="TSource"/> and returns what
        /// <see cref="ResolveCore"/> makes of it, typed as <typeparamref name="TDestination"/>.
        /// </summary>
        public ResolutionResult Resolve(ResolutionResult source)
        {
            return source.New(ResolveCore((TSource)source.Value), typeof(TDestination));
        }

        /// <summary>
        /// Works out the destination value.
        /// </summary>
        protected abstract TDestination ResolveCore(TSource source);
    }
}
