using System;
using System.Text.RegularExpressions;
using HIPS.SMD.Service.Implementation.Configuration;
using HIPS.SMD.Service.Implementation.Configuration.HealthcareIdentifier;

namespace HIPS.SMD.Service.Implementation.Utility
{
    /// <summary>
    /// Utility class. Checks healthcare identifiers against the configured internal organisations
    /// and identifier profiles.
    /// </summary>
    public static class HealthcareIdentifierUtility
    {
        /// <summary>
        /// Determines whether the identifier is one of the configured internal organisations.
        /// </summary>
        /// <param name="organisationId">The qualified organisation identifier.</param>
        /// <returns><c>true</c> if the organisation is internal.</returns>
        public static bool IsInternalOrganisationId(string organisationId)
        {
            return SecureMessagingConfiguration.HealthcareIdentifierConfiguration.InternalOrganisationIdentifiers[organisationId] != null;
        }

        /// <summary>
        /// Determines whether the identifier matches a configured identifier profile: the profile's
        /// qualifier, a slash, then a value of the profile's length and pattern.
        /// </summary>
        /// <param name="identifier">The qualified identifier.</param>
        /// <returns><c>true</c> if a profile matches.</returns>
        public static bool IsValidFormat(string identifier)
        {
            if (string.IsNullOrEmpty(identifier))
            {
                return false;
            }

            foreach (HealthcareIdentifierProfileElement profile in SecureMessagingConfiguration.HealthcareIdentifierConfiguration.HealthcareIdentifierProfiles)
            {
                string prefix = profile.Qualifier.TrimEnd('/') + "/";
                if (identifier.StartsWith(prefix, StringComparison.Ordinal))
                {
                    string value = identifier.Substring(prefix.Length);
                    if (value.Length == profile.IdentifierLength && Regex.IsMatch(value, "^(?:" + profile.IdentifierPattern + ")$"))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
