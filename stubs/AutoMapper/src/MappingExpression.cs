// Stand-in for AutoMapper 3.x: what CreateMap returns, to configure a map's members
// (ForMember), its derived maps (Include), its construction (ConstructUsing), a whole conversion
// (ConvertUsing) or a redirection to a derived destination's map (As).
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace AutoMapper
{
    /// <summary>
    /// Configures the map from <typeparamref name="TSource"/> to <typeparamref name="TDestination"/>.
    /// </summary>
    public class MappingExpression<TSource, TDestination>
    {
        private readonly TypeMap typeMap;
        private readonly ConfigurationStore configuration;

        internal MappingExpression(TypeMap typeMap, ConfigurationStore configuration)
        {
            this.typeMap = typeMap;
            this.configuration = configuration;
        }

        /// <summary>
        /// Configures how the destination member picked by <paramref name="destinationMember"/>
        /// gets its value.
        /// </summary>
        public MappingExpression<TSource, TDestination> ForMember(
            Expression<Func<TDestination, object>> destinationMember,
            Action<MemberConfigurationExpression<TSource>> memberOptions)
        {
            MemberInfo member = FindMember(destinationMember.Body);
            PropertyMap propertyMap = configuration.TypeMapFactory.GetOrAddPropertyMap(typeMap, member);
            memberOptions(new MemberConfigurationExpression<TSource>(propertyMap));
            return this;
        }

        /// <summary>
        /// Maps a source of <typeparamref name="TOtherSource"/> by its own map to
        /// <typeparamref name="TOtherDestination"/> when this map is asked for.
        /// </summary>
        public MappingExpression<TSource, TDestination> Include<TOtherSource, TOtherDestination>()
            where TOtherSource : TSource
            where TOtherDestination : TDestination
        {
            typeMap.IncludedDerivedTypes.Add(new System.Collections.Generic.KeyValuePair<Type, Type>(typeof(TOtherSource), typeof(TOtherDestination)));
            return this;
        }

        /// <summary>
        /// Builds the destination object with <paramref name="ctor"/>; members are then mapped onto it.
        /// </summary>
        public MappingExpression<TSource, TDestination> ConstructUsing(Func<TSource, TDestination> ctor)
        {
            typeMap.CustomConstructor = source => ctor((TSource)source);
            return this;
        }

        /// <summary>
        /// Maps by <paramref name="mappingFunction"/> alone (no member is mapped); it is called for
        /// a null source too.
        /// </summary>
        public void ConvertUsing(Func<TSource, TDestination> mappingFunction)
        {
            typeMap.CustomConverter = source => mappingFunction(source == null ? default(TSource) : (TSource)source);
        }

        /// <summary>
        /// Maps by the map from <typeparamref name="TSource"/> to <typeparamref name="T"/> instead.
        /// </summary>
        public void As<T>() where T : TDestination
        {
            typeMap.DestinationTypeOverride = typeof(T);
        }

        private static MemberInfo FindMember(Expression body)
        {
            while (body.NodeType == ExpressionType.Convert || body.NodeType == ExpressionType.ConvertChecked)
            {
                body = ((UnaryExpression)body).Operand;
            }

            var memberExpression = body as MemberExpression;
            if (memberExpression == null || !(memberExpression.Member is PropertyInfo || memberExpression.Member is FieldInfo))
            {
                throw new ArgumentException("ForMember takes a destination member: " + body, "destinationMember");
            }

            return memberExpression.Member;
        }
    }
}
