// Stand-in for AutoMapper 3.x: the options of one ForMember (MapFrom, UseValue, ResolveUsing).
using System;

namespace AutoMapper
{
    /// <summary>
    /// Configures how one destination member gets its value from a <typeparamref name="TSource"/>.
    /// </summary>
    public class MemberConfigurationExpression<TSource>
    {
        private readonly PropertyMap propertyMap;

        internal MemberConfigurationExpression(PropertyMap propertyMap)
        {
            this.propertyMap = propertyMap;
        }

        /// <summary>
        /// Takes the value of <paramref name="sourceMember"/>, then maps it to the member's type.
        /// A null reference met inside it gives a null value instead of an error.
        /// </summary>
        public void MapFrom<TMember>(Func<TSource, TMember> sourceMember)
        {
            propertyMap.ResetValueSource();
            propertyMap.CustomExpression = source => sourceMember((TSource)source);
            propertyMap.CustomExpressionType = typeof(TMember);
        }

        /// <summary>
        /// Sets the member to <paramref name="value"/> on every mapping.
        /// </summary>
        public void UseValue<TValue>(TValue value)
        {
            propertyMap.ResetValueSource();
            propertyMap.HasCustomValue = true;
            propertyMap.CustomValue = value;
        }

        /// <summary>
        /// Takes the value from a new <typeparamref name="TValueResolver"/>, handed the whole source
        /// object or the member chosen with FromMember.
        /// </summary>
        public ResolutionExpression<TSource> ResolveUsing<TValueResolver>() where TValueResolver : IValueResolver
        {
            propertyMap.ResetValueSource();
            propertyMap.ResolverType = typeof(TValueResolver);
            return new ResolutionExpression<TSource>(propertyMap);
        }

        /// <summary>
        /// Takes the value from <paramref name="valueResolver"/>, handed the whole source object.
        /// </summary>
        public void ResolveUsing(IValueResolver valueResolver)
        {
            propertyMap.ResetValueSource();
            propertyMap.Resolver = valueResolver;
        }

        /// <summary>
        /// Takes the value returned by <paramref name="resolver"/> for the source object.
        /// </summary>
        public void ResolveUsing(Func<TSource, object> resolver)
        {
            propertyMap.ResetValueSource();
            propertyMap.ResolverFunction = source => resolver((TSource)source);
        }
    }
}
