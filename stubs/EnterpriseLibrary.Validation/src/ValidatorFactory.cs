// Stand-in for Enterprise Library Validation: builds the validator of a type for a ruleset
// from the validation attributes on the type's members and its self validation methods.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Gives the validator of a type for a ruleset; each one is built once and kept.
    /// </summary>
    public class ValidatorFactory
    {
        private readonly ConcurrentDictionary<Tuple<Type, string>, Validator> validators =
            new ConcurrentDictionary<Tuple<Type, string>, Validator>();

        internal ValidatorFactory()
        {
        }

        /// <summary>
        /// The validator for objects of targetType under ruleset (null or empty is the default
        /// ruleset).
        /// </summary>
        public Validator CreateValidator(Type targetType, string ruleset)
        {
            return validators.GetOrAdd(Tuple.Create(targetType, ruleset ?? string.Empty), key => Build(key.Item1, key.Item2));
        }

        private static Validator Build(Type targetType, string ruleset)
        {
            var memberValidators = new List<Validator>();

            // A property hidden with "new" appears once per declaring type; the most derived wins.
            var properties = targetType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .GroupBy(p => p.Name)
                .Select(g => g.OrderByDescending(p => Depth(p.DeclaringType)).First());

            foreach (var property in properties)
            {
                var attributes = Attribute.GetCustomAttributes(property, true);
                var valueValidators = attributes.OfType<ValidatorAttribute>()
                    .Where(a => (a.Ruleset ?? string.Empty) == ruleset)
                    .Select(a => a.CreateValidator(property.PropertyType))
                    .ToList();

                if (valueValidators.Count == 0)
                {
                    continue;
                }

                // Composition and IgnoreNulls belong to the default ruleset.
                bool defaultRuleset = ruleset.Length == 0;
                bool or = defaultRuleset && attributes.OfType<ValidatorCompositionAttribute>()
                    .Any(a => a.CompositionType == CompositionType.Or);
                bool ignoreNulls = defaultRuleset && attributes.OfType<IgnoreNullsAttribute>().Any();

                Validator valueValidator = valueValidators.Count == 1
                    ? valueValidators[0]
                    : or ? (Validator)new OrCompositeValidator(valueValidators) : new AndCompositeValidator(valueValidators);

                memberValidators.Add(new PropertyValueValidator(property, valueValidator, ignoreNulls));
            }

            var selfValidations = new List<MethodInfo>();
            if (ruleset.Length == 0)
            {
                for (var type = targetType; type != null; type = type.BaseType)
                {
                    if (!type.IsDefined(typeof(HasSelfValidationAttribute), false))
                    {
                        continue;
                    }

                    selfValidations.AddRange(type
                        .GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                        .Where(m => m.IsDefined(typeof(SelfValidationAttribute), false)
                            && m.ReturnType == typeof(void)
                            && m.GetParameters().Length == 1
                            && m.GetParameters()[0].ParameterType == typeof(ValidationResults)));
                }
            }

            return new TypeValidator(memberValidators, selfValidations);
        }

        private static int Depth(Type type)
        {
            int depth = 0;
            for (; type != null; type = type.BaseType)
            {
                depth++;
            }

            return depth;
        }
    }
}
