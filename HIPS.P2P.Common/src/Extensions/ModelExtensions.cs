/*
 * Adds helpers over the provider, consumer, user and activity models. The identifier type and
 * status checks match either the stored numeric id against an enum value or, when the related type
 * or status object is loaded, its code string, so a match can succeed from either source. Other
 * helpers build qualified URI strings, drop national identifier types from lists, name users, turn
 * an exception chain into error activity messages, and summarise activity messages as a worst
 * level, a status or joined text. Every method is static and keeps no state between calls.
 */
namespace HIPS.P2P.Common.Extensions
{
    using HIPS.P2P.Common.Exception;
    using HIPS.P2P.Common.Model;
    using HIPS.P2P.Common.Model.UserIdentity;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using ProviderIdentifierStatus = HIPS.P2P.Common.ProviderIdentifierStatus;

    public static class ModelExtensions
    {
        /// <summary>
        /// WhereLocal treats these type ids as national and keeps everything else; HPII, HPIO and
        /// PLID are not in the set, so identifiers of those types pass through as local.
        /// </summary>
        private static readonly int[] NationalIdentifierTypeIds = new int[] 
        {
            (int)NationalProviderIdentifierType.NHSDO,
            (int)NationalProviderIdentifierType.ABN,
            (int)NationalProviderIdentifierType.ACN,
            (int)NationalProviderIdentifierType.NHSDI,
            (int)NationalProviderIdentifierType.AHPRA,
            (int)NationalProviderIdentifierType.NHSDS,
            (int)NationalProviderIdentifierType.PVN
        };

        /// <summary>
        /// Levels are checked from worst to best, so a list holding one Warning and one Error
        /// yields Error and an empty list yields None; each check scans the list again.
        /// </summary>
        public static ActivityMessageLevel GetMostCriticalLevel(this List<ActivityMessage> messages)
        {
            if (messages.Any(m => m.Level == ActivityMessageLevel.Error)) return ActivityMessageLevel.Error;
            if (messages.Any(m => m.Level == ActivityMessageLevel.Warning)) return ActivityMessageLevel.Warning;
            if (messages.Any(m => m.Level == ActivityMessageLevel.Information)) return ActivityMessageLevel.Information;
            return ActivityMessageLevel.None;
        }

        /// <summary>
        /// None and Information both fall to the default branch and map to OK.
        /// </summary>
        public static ActivityStatus ToActivityStatus(this ActivityMessageLevel level)
        {
            switch (level)
            {
                case ActivityMessageLevel.Warning:
                    return ActivityStatus.Warning;
                case ActivityMessageLevel.Error:
                    return ActivityStatus.Error;
                default:
                    return ActivityStatus.OK;
            }
        }

        /// <summary>
        /// True when the type id equals NHSDS (11) or, failing that, the loaded type object's code
        /// is "NHSDS".
        /// </summary>
        public static bool IsNhsdSiteId(this ProviderLocationIdentifier item)
        {
            return item.IsIdentifierType(NationalProviderIdentifierType.NHSDS, "NHSDS");
        }

        /// <summary>
        /// True for type id 6 or a loaded type whose code is "HPIO".
        /// </summary>
        public static bool IsHpio(this ProviderOrganisationIdentifier item)
        {
            return item.IsIdentifierType(NationalProviderIdentifierType.HPIO, "HPIO");
        }

        /// <summary>
        /// True for type id 4 or a loaded type whose code is "NHSDO".
        /// </summary>
        public static bool IsNhsdo(this ProviderOrganisationIdentifier item)
        {
            return item.IsIdentifierType(NationalProviderIdentifierType.NHSDO, "NHSDO");
        }

        /// <summary>
        /// True for type id 5 or a loaded type whose code is "HPII".
        /// </summary>
        public static bool IsHpii(this ProviderIndividualIdentifier item)
        {
            return item.IsIdentifierType(NationalProviderIdentifierType.HPII, "HPII");
        }

        /// <summary>
        /// True for type id 3 or a loaded type whose code is "NHSDI".
        /// </summary>
        public static bool IsNhsdi(this ProviderIndividualIdentifier item)
        {
            return item.IsIdentifierType(NationalProviderIdentifierType.NHSDI, "NHSDI");
        }

        /// <summary>
        /// True for status id 1 or a loaded status whose code is "A".
        /// </summary>
        public static bool IsActive(this ProviderOrganisationHpio item)
        {
            return item.IsIdentifierStatus(ProviderIdentifierStatus.Active, "A");
        }

        public static bool IsDeactivated(this ProviderOrganisationHpio item)
        {
            return item.IsIdentifierStatus(ProviderIdentifierStatus.Deactivated, "D");
        }

        public static bool IsRetired(this ProviderOrganisationHpio item)
        {
            return item.IsIdentifierStatus(ProviderIdentifierStatus.Retired, "R");
        }

        /// <summary>
        /// Tests only the resolved-alert status, id 11 or code "UA-RESOLVED".
        /// </summary>
        public static bool HasAlertResolved(this ProviderOrganisationHpio item)
        {
            return item.IsIdentifierStatus(ProviderIdentifierStatus.UnresolvedAlert_Resolved, "UA-RESOLVED");
        }

        /// <summary>
        /// True for any of the three alert statuses, ids 10 to 12 or codes "UA-SEND", "UA-RESOLVED"
        /// and "UA-NAME", so whenever HasAlertResolved is true this is true as well.
        /// </summary>
        public static bool HasUnresolvedAlert(this ProviderOrganisationHpio item)
        {
            return item.IsIdentifierStatus(ProviderIdentifierStatus.UnresolvedAlert_Name, "UA-NAME")
                || item.IsIdentifierStatus(ProviderIdentifierStatus.UnresolvedAlert_Resolved, "UA-RESOLVED")
                || item.IsIdentifierStatus(ProviderIdentifierStatus.UnresolvedAlert_Send, "UA-SEND");
        }

        /// <summary>
        /// Same test as the HPIO overload: status id 1 or code "A".
        /// </summary>
        public static bool IsActive(this ProviderIndividualHpii item)
        {
            return item.IsIdentifierStatus(ProviderIdentifierStatus.Active, "A");
        }

        public static bool IsDeactivated(this ProviderIndividualHpii item)
        {
            return item.IsIdentifierStatus(ProviderIdentifierStatus.Deactivated, "D");
        }

        public static bool IsRetired(this ProviderIndividualHpii item)
        {
            return item.IsIdentifierStatus(ProviderIdentifierStatus.Retired, "R");
        }

        /// <summary>
        /// Tests only the resolved-alert status, id 11 or code "UA-RESOLVED".
        /// </summary>
        public static bool HasAlertResolved(this ProviderIndividualHpii item)
        {
            return item.IsIdentifierStatus(ProviderIdentifierStatus.UnresolvedAlert_Resolved, "UA-RESOLVED");
        }

        /// <summary>
        /// As for HPIO, any of the statuses 10, 11 or 12 counts, including the resolved one.
        /// </summary>
        public static bool HasUnresolvedAlert(this ProviderIndividualHpii item)
        {
            return item.IsIdentifierStatus(ProviderIdentifierStatus.UnresolvedAlert_Name, "UA-NAME")
                || item.IsIdentifierStatus(ProviderIdentifierStatus.UnresolvedAlert_Resolved, "UA-RESOLVED")
                || item.IsIdentifierStatus(ProviderIdentifierStatus.UnresolvedAlert_Send, "UA-SEND");
        }

        /// <summary>
        /// Joins the type's URI qualifier and the value with a slash, so qualifier "q" and value
        /// "123" give "q/123"; ProviderIdentifierType must be loaded, or reading its qualifier
        /// throws a null reference error.
        /// </summary>
        public static string ToQualifiedUri(this ProviderIndividualIdentifier item)
        {
            if (item.ProviderIdentifierType.UriQualifier == null)
            {
                // The text equals the IDENTIFIER_LACKS_URI_QUALIFIER constant declared on this
                // exception type.
                throw new ProviderIndividualIdentifierException("Identifier lacks URI qualifier.");
            }

            return string.Format("{0}/{1}", item.ProviderIdentifierType.UriQualifier, item.Value); 
        }

        /// <summary>
        /// Tolerates a null item by returning null; otherwise it prefixes the value with the fixed
        /// hpii namespace URI and a slash, and never looks at the identifier's type.
        /// </summary>
        public static string ToQualifiedUri(this ProviderIndividualHpii item)
        {
            if (item == null)
            {
                return null;
            }

            return string.Format("{0}/{1}", "http://ns.electronichealth.net.au/id/hi/hpii/1.0", item.Value);
        }

        /// <summary>
        /// Works like the individual overload: qualifier plus "/" plus value, throwing when the
        /// qualifier is null.
        /// </summary>
        public static string ToQualifiedUri(this ProviderOrganisationIdentifier item)
        {
            if (item.ProviderIdentifierType.UriQualifier == null)
            {
                throw new ProviderOrganisationIdentifierException("Identifier lacks URI qualifier.");
            }

            return string.Format("{0}/{1}", item.ProviderIdentifierType.UriQualifier, item.Value);
        }

        /// <summary>
        /// Returns null for a null item; otherwise it prefixes the value with the fixed hpio
        /// namespace URI and a slash.
        /// </summary>
        public static string ToQualifiedUri(this ProviderOrganisationHpio item)
        {
            if (item == null)
            {
                return null;
            }

            return string.Format("{0}/{1}", "http://ns.electronichealth.net.au/id/hi/hpio/1.0", item.Value);
        }

        /// <summary>
        /// SingleOrDefault returns null when no identifier has the type and throws
        /// InvalidOperationException when two or more share it, so at most one identifier per type
        /// is expected.
        /// </summary>
        public static ProviderOrganisationIdentifier IdentifierOfType(this ProviderOrganisation item, NationalProviderIdentifierType type)
        {
            return item.ProviderOrganisationIdentifiers.SingleOrDefault(id => id.ProviderIdentifierTypeId == (int)type);
        }

        /// <summary>
        /// Same lookup over the individual's identifiers: null when absent, throws on duplicates.
        /// </summary>
        public static ProviderIndividualIdentifier IdentifierOfType(this ProviderIndividual item, NationalProviderIdentifierType type)
        {
            return item.ProviderIndividualIdentifiers.SingleOrDefault(id => id.ProviderIdentifierTypeId == (int)type);
        }

        /// <summary>
        /// Same lookup over the location's identifiers: null when absent, throws on duplicates.
        /// </summary>
        public static ProviderLocationIdentifier IdentifierOfType(this ProviderLocation item, NationalProviderIdentifierType type)
        {
            return item.ProviderLocationIdentifiers.SingleOrDefault(id => id.ProviderIdentifierTypeId == (int)type);
        }

        /// <summary>
        /// Only these exact, case-sensitive status strings count as an alert; a null status or any
        /// other value returns false.
        /// </summary>
        public static bool HasUnresolvedAlert(this ConsumerIdentity item)
        {
            var status = item.IhiStatus;

            return status == "DemographicMismatch"
                || status == "DuplicateIhi"
                || status == "DuplicatePatient"
                || status == "Expired"
                || status == "MedicareDvaChangeMismatch"
                || status == "MergeConflict"
                || status == "Unknown";
        }

        /// <summary>
        /// Dispatches on the runtime type: provider and local users give "GivenNames FamilyName",
        /// so "A B" and "C" give "A B C", responsible users give Name, and a null user or any other
        /// type gives null.
        /// </summary>
        public static string GetName(this UserBase user)
        {
            if (user is ProviderUser)
            {
                var providerUser = user as ProviderUser;
                return String.Format("{0} {1}", providerUser.GivenNames, providerUser.FamilyName);
            }
            else if (user is LocalUser)
            {
                var localUser = user as LocalUser;
                return String.Format("{0} {1}", localUser.GivenNames, localUser.FamilyName);
            }
            else if (user is ResponsibleUser)
            {
                return (user as ResponsibleUser).Name;
            }
            return null;
        }

        /// <summary>
        /// The filter is deferred, so the set check runs only when the result is enumerated.
        /// </summary>
        public static IEnumerable<ProviderOrganisationIdentifier> WhereLocal(this IEnumerable<ProviderOrganisationIdentifier> identifiers)
        {
            return identifiers.Where(i => !NationalIdentifierTypeIds.Contains(i.ProviderIdentifierTypeId));
        }

        public static IEnumerable<ProviderIndividualIdentifier> WhereLocal(this IEnumerable<ProviderIndividualIdentifier> identifiers)
        {
            return identifiers.Where(i => !NationalIdentifierTypeIds.Contains(i.ProviderIdentifierTypeId));
        }

        public static IEnumerable<ProviderLocationIdentifier> WhereLocal(this IEnumerable<ProviderLocationIdentifier> identifiers)
        {
            return identifiers.Where(i => !NationalIdentifierTypeIds.Contains(i.ProviderIdentifierTypeId));
        }

        public static IEnumerable<ProviderLinkIdentifier> WhereLocal(this IEnumerable<ProviderLinkIdentifier> identifiers)
        {
            return identifiers.Where(i => !NationalIdentifierTypeIds.Contains(i.ProviderIdentifierTypeId));
        }

        /// <summary>
        /// A null level keeps every message; otherwise only exact matches are kept, so asking for
        /// Warning leaves out Error messages.
        /// </summary>
        public static IEnumerable<string> GetDescriptions<T>(this ActivityResult<T> result, ActivityMessageLevel? level = null)
        {
            return result.Messages.Where(m => !level.HasValue || m.Level == level.Value)
                .Select(m => m.Description);
        }

        /// <summary>
        /// Each description gets a full stop if it lacks one and a trailing space, so "Failed" and
        /// "Retry later." give "Failed. Retry later."; Trim drops the final space, and no messages
        /// give an empty string.
        /// </summary>
        public static string GetDescriptionsJoined<T>(this ActivityResult<T> result, ActivityMessageLevel? level = null)
        {
            var messages = result.GetDescriptions(level);
            var sb = new StringBuilder();
            foreach (var message in messages)
            {
                sb.Append(message);
                if (!message.EndsWith("."))
                {
                    sb.Append(".");
                }
                sb.Append(" ");
            }
            return sb.ToString().Trim();
        }

        /// <summary>
        /// Makes one Error-level message for each exception in the InnerException chain, outermost
        /// first, with the type name as Code; MessageValidationException, which wraps a new
        /// Exception with the same text, yields two entries with the same description.
        /// </summary>
        public static List<ActivityMessage> ToActivityMessageList(this Exception exception)
        {
            var list = new List<ActivityMessage>();
            list.Add(new ActivityMessage
            {
                Code = exception.GetType().Name,
                Description = exception.Message,
                Origin = "torvirix.hips.p2p",
                Level = ActivityMessageLevel.Error
            });
            if (exception.InnerException != null)
            {
                // The recursion ends at the first exception whose InnerException is null.
                list.AddRange(ToActivityMessageList(exception.InnerException));
            }
            return list;
        }

        /// <summary>
        /// Compares the numeric type id first, then the loaded type's code; a null
        /// ProviderIdentifierType with a different id gives false rather than throwing.
        /// </summary>
        private static bool IsIdentifierType(this ProviderOrganisationIdentifier item, NationalProviderIdentifierType type, string typeCode)
        {
            if (item.ProviderIdentifierTypeId == (int)type)
            {
                return true;
            }

            if (item.ProviderIdentifierType != null && item.ProviderIdentifierType.Code == typeCode)
            {
                return true;
            }

            return false;
        }

        private static bool IsIdentifierType(this ProviderIndividualIdentifier item, NationalProviderIdentifierType type, string typeCode)
        {
            if (item.ProviderIdentifierTypeId == (int)type)
            {
                return true;
            }

            if (item.ProviderIdentifierType != null && item.ProviderIdentifierType.Code == typeCode)
            {
                return true;
            }

            return false;
        }

        private static bool IsIdentifierType(this ProviderLocationIdentifier item, NationalProviderIdentifierType type, string typeCode)
        {
            if (item.ProviderIdentifierTypeId == (int)type)
            {
                return true;
            }

            if (item.ProviderIdentifierType != null && item.ProviderIdentifierType.Code == typeCode)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compares the numeric status id first, then the loaded status object's code; a null
        /// status object with a different id gives false.
        /// </summary>
        private static bool IsIdentifierStatus(this ProviderOrganisationHpio item, ProviderIdentifierStatus status, string statusCode)
        {

            if (item.ProviderIdentifierStatusId == (int)status)
            {
                return true;
            }

            if (item.ProviderIdentifierStatus != null && item.ProviderIdentifierStatus.Code == statusCode)
            {
                return true;
            }

            return false;
        }

        private static bool IsIdentifierStatus(this ProviderIndividualHpii item, ProviderIdentifierStatus status, string statusCode)
        {

            if (item.ProviderIdentifierStatusId == (int)status)
            {
                return true;
            }

            if (item.ProviderIdentifierStatus != null && item.ProviderIdentifierStatus.Code == statusCode)
            {
                return true;
            }

            return false;
        }
    }
}
