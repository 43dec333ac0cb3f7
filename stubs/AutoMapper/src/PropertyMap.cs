// Stand-in for AutoMapper 3.x: how one destination member of a map gets its value (by name from
// the source, MapFrom, UseValue, ResolveUsing or FromMember).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace AutoMapper
{
    /// <summary>
    /// The map of one destination member.
    /// </summary>
    internal class PropertyMap
    {
        public PropertyMap(MemberInfo destinationMember, List<MemberInfo> sourceMembers)
        {
            DestinationMember = destinationMember;
            SourceMembers = sourceMembers;
        }

        public MemberInfo DestinationMember { get; private set; }

        public Type DestinationMemberType
        {
            get
            {
                var property = DestinationMember as PropertyInfo;
                return property != null ? property.PropertyType : ((FieldInfo)DestinationMember).FieldType;
            }
        }

        /// <summary>
        /// Source member chain found by name (one member, or several for a flattened name); null
        /// when the source has no member for this name.
        /// </summary>
        public List<MemberInfo> SourceMembers { get; private set; }

        /// <summary>
        /// A function of the source object (MapFrom); a null reference inside it gives null.
        /// </summary>
        public Func<object, object> CustomExpression { get; set; }

        public Type CustomExpressionType { get; set; }

        public bool HasCustomValue { get; set; }

        /// <summary>
        /// A fixed value (UseValue).
        /// </summary>
        public object CustomValue { get; set; }

        /// <summary>
        /// A function of the source object (ResolveUsing with a function).
        /// </summary>
        public Func<object, object> ResolverFunction { get; set; }

        /// <summary>
        /// A resolver instance (ResolveUsing with a resolver).
        /// </summary>
        public IValueResolver Resolver { get; set; }

        /// <summary>
        /// A resolver type, created for each use (ResolveUsing&lt;T&gt;()).
        /// </summary>
        public Type ResolverType { get; set; }

        /// <summary>
        /// Picks the value handed to the resolver from the source object (FromMember); without
        /// it the resolver gets the whole source object.
        /// </summary>
        public Func<object, object> ResolverSourceMember { get; set; }

        /// <summary>
        /// Clears whatever way of getting the value was set before.
        /// </summary>
        public void ResetValueSource()
        {
            CustomExpression = null;
            CustomExpressionType = null;
            HasCustomValue = false;
            CustomValue = null;
            ResolverFunction = null;
            Resolver = null;
            ResolverType = null;
            ResolverSourceMember = null;
        }

        /// <summary>
        /// Works out the source value for this member; false when there is nothing to map.
        /// </summary>
        public bool TryResolve(object source, ResolutionContext context, out object value, out Type valueType)
        {
            value = null;
            valueType = typeof(object);
            if (HasCustomValue)
            {
                value = CustomValue;
                valueType = CustomValue == null ? DestinationMemberType : CustomValue.GetType();
                return true;
            }

            if (CustomExpression != null)
            {
                value = SwallowNullReference(CustomExpression, source);
                valueType = CustomExpressionType;
                return true;
            }

            if (ResolverFunction != null)
            {
                value = ResolverFunction(source);
                return true;
            }

            if (Resolver != null || ResolverType != null)
            {
                IValueResolver resolver = Resolver ?? (IValueResolver)Activator.CreateInstance(ResolverType, true);
                object resolverSource = ResolverSourceMember == null ? source : SwallowNullReference(ResolverSourceMember, source);
                ResolutionResult result = resolver.Resolve(new ResolutionResult(context.CreateChild(resolverSource, context.SourceType, DestinationMemberType)));
                value = result.Value;
                valueType = result.MemberType ?? typeof(object);
                return true;
            }

            if (SourceMembers == null)
            {
                return false;
            }

            // Walk the member chain; a null on the way gives null.
            value = source;
            foreach (MemberInfo member in SourceMembers)
            {
                valueType = GetMemberType(member);
                if (value == null)
                {
                    continue;
                }

                var property = member as PropertyInfo;
                var field = member as FieldInfo;
                value = property != null ? property.GetValue(value, null)
                    : field != null ? field.GetValue(value)
                    : ((MethodInfo)member).Invoke(value, null);
            }

            return true;
        }

        /// <summary>
        /// Sets the destination member.
        /// </summary>
        public void SetValue(object destination, object value)
        {
            var property = DestinationMember as PropertyInfo;
            if (property != null)
            {
                MethodInfo setter = property.GetSetMethod(true);
                if (setter != null)
                {
                    setter.Invoke(destination, new[] { value });
                }
            }
            else
            {
                ((FieldInfo)DestinationMember).SetValue(destination, value);
            }
        }

        public bool CanWrite
        {
            get
            {
                var property = DestinationMember as PropertyInfo;
                return property == null ? !((FieldInfo)DestinationMember).IsInitOnly : property.GetSetMethod(true) != null;
            }
        }

        internal static Type GetMemberType(MemberInfo member)
        {
            var property = member as PropertyInfo;
            if (property != null)
            {
                return property.PropertyType;
            }

            var field = member as FieldInfo;
            return field != null ? field.FieldType : ((MethodInfo)member).ReturnType;
        }

        private static object SwallowNullReference(Func<object, object> function, object source)
        {
            try
            {
                return function(source);
            }
            catch (NullReferenceException)
            {
                return null;
            }
        }
    }
}
