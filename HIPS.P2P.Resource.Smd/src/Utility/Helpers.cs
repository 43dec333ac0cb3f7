/*
 * Shared argument checks that the delivery services run before they build requests. Each check
 * throws ArgumentException or ArgumentNullException and passes the caller's dotted path as the
 * parameter name. ValidateInteraction combines the null, non-empty and URI checks over an
 * interaction record and its nested provider organisation, payload scheme, service interface and
 * delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HIPS.P2P.Common.Extensions;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Resource.Smd.Utility
{
    internal class Helpers
    {
        internal static void ValidateInteraction(InteractionRecord item, string paramName)
        {
            ValidateNotNull(item, paramName);
            ValidateUri(item.ServiceEndpointUri, $"{paramName}.ServiceEndpointUri");
            ValidateNotNull(item.ProviderOrganisation, $"{paramName}.ProviderOrganisation");
            // The HPI-O list must be non-empty here. Single in the next statement then throws
            // InvalidOperationException if the list has more than one entry, so a valid record has
            // exactly one HPI-O.
            ValidateNotEmpty(item.ProviderOrganisation.ProviderOrganisationHpios,
                $"{paramName}.ProviderOrganisation.ProviderOrganisationHpios");
            ValidateUri(item.ProviderOrganisation.ProviderOrganisationHpios.Single().ToQualifiedUri(),
                $"{paramName}.ProviderOrganisation.HPI-O.QualifiedUri");
            ValidateNotNull(item.PayloadScheme, $"{paramName}.PayloadScheme");
            ValidateUri(item.PayloadScheme.QualifiedIdentifier, $"{paramName}.PayloadScheme.QualifiedIdentifier");
            ValidateNotNull(item.ServiceInterface, $"{paramName}.ServiceInterface");
            ValidateUri(item.ServiceInterface.QualifiedIdentifier, $"{paramName}.ServiceInterface.QualifiedIdentifier");
            ValidateNotNull(item.Delegate, $"{paramName}.Delegate");
            ValidateUri(item.Delegate.QualifiedIdentifier, $"{paramName}.Delegate.QualifiedIdentifier");
            // The intermediary is optional; its endpoint URI is checked only when one is present.
            if (item.Delegate.Intermediary != null)
            {
                ValidateUri(item.Delegate.Intermediary.ServiceEndpointUri,
                    $"{paramName}.Delegate.Intermediary.ServiceEndpointUri");
            }
        }

        internal static void ValidateUri(string value, string paramName, bool ignoreNull = false, bool allowRelative = false)
        {
            // ignoreNull skips only null; an empty or whitespace string still fails the next
            // check.
            if (ignoreNull && value == null)
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new ArgumentException("Argument must not be null or whitespace.", paramName);
            }
            Uri uri;
            // Example: "abc" passes only when allowRelative is true, because it parses as a
            // relative URI but not as an absolute one.
            if (allowRelative)
            {
                if (!Uri.TryCreate(value, UriKind.RelativeOrAbsolute, out uri))
                {
                    throw new ArgumentException("Argument must be a valid URI.", paramName);
                }
            }
            else
            {
                if (!Uri.TryCreate(value, UriKind.Absolute, out uri))
                {
                    throw new ArgumentException("Argument must be a valid absolute URI.", paramName);
                }
            }
        }

        internal static void ValidateNotEmpty<T>(IEnumerable<T> value, string paramName)
        {
            if (value == null)
            {
                throw new ArgumentNullException(paramName);
            }
            // Count enumerates the whole sequence. If a string is passed, its characters are
            // counted, so an empty string fails but a whitespace-only string passes.
            if (value.Count() == 0)
            {
                throw new ArgumentException("Argument must not be empty.", paramName);
            }
        }

        internal static void ValidateNotNull(object value, string paramName)
        {
            if (value == null)
            {
                throw new ArgumentNullException(paramName);
            }
        }
    }
}
