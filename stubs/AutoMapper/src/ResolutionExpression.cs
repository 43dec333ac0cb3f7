// Stand-in for AutoMapper 3.x: what ResolveUsing<TResolver>() returns, to choose the source
// member handed to the resolver (FromMember).
using System;

namespace AutoMapper
{
    /// <summary>
    /// Configures the source value of a resolver.
    /// </summary>
    public class ResolutionExpression<TSource>
    {
        private readonly PropertyMap propertyMap;

        internal ResolutionExpression(PropertyMap propertyMap)
        {
            this.propertyMap = propertyMap;
        }

        /// <summary>
        /// Hands the resolver the value of <paramref name="sourceMember"/> instead of the whole
        /// source object; a null reference inside it gives null.
        /// </summary>
        public void FromMember(Func<TSource, object> sourceMember)
        {
            propertyMap.ResolverSourceMember = source => sourceMember((TSource)source);
        }
    }
}
