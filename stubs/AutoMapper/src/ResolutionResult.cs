// Stand-in for AutoMapper 3.x: the value handed to and returned by an IValueResolver, with the
// mapping context it was resolved in.
using System;

namespace AutoMapper
{
    /// <summary>
    /// A value under resolution, its type and the context of the mapping.
    /// </summary>
    public class ResolutionResult
    {
        /// <summary>
        /// Starts from the context's source value.
        /// </summary>
        public ResolutionResult(ResolutionContext context)
            : this(context.SourceValue, context.SourceType, context)
        {
        }

        private ResolutionResult(object value, Type memberType, ResolutionContext context)
        {
            Value = value;
            MemberType = memberType;
            Context = context;
        }

        /// <summary>
        /// The value.
        /// </summary>
        public object Value { get; private set; }

        /// <summary>
        /// The mapping context, with the options (and their items) of the Map call.
        /// </summary>
        public ResolutionContext Context { get; private set; }

        /// <summary>
        /// Declared type of the value, used when the value is null.
        /// </summary>
        internal Type MemberType { get; private set; }

        /// <summary>
        /// A result holding another value in the same context.
        /// </summary>
        public ResolutionResult New(object value)
        {
            return new ResolutionResult(value, value == null ? MemberType : value.GetType(), Context);
        }

        /// <summary>
        /// A result holding another value, declared as <paramref name="memberType"/>.
        /// </summary>
        public ResolutionResult New(object value, Type memberType)
        {
            return new ResolutionResult(value, memberType, Context);
        }
    }
}
