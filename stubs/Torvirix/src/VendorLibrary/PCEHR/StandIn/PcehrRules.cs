// Stand-in for the Torvirix vendor library (PCEHR): the checks the PCEHR stand-in applies to every
// request: a complete header with a valid HPI-O (and IHI when the request is about a record), an
// existing record, and access held by the organisation.
using System;
using System.Linq;
using Torvirix.VendorLibrary.Common;
using Torvirix.VendorLibrary.HI;

namespace Torvirix.VendorLibrary.PCEHR.StandIn
{
    /// <summary>
    /// The checks shared by the PCEHR stand-in's services.
    /// </summary>
    internal static class PcehrRules
    {
        /// <summary>How long emergency access lasts.</summary>
        internal static readonly TimeSpan EmergencyAccessPeriod = TimeSpan.FromDays(5);

        /// <summary>
        /// Checks the header and returns the bare IHI in it (null when there is none and none is
        /// required).
        /// </summary>
        /// <exception cref="PcehrFault">The header is incomplete or holds an invalid number.</exception>
        internal static string CheckHeader(CommonPcehrHeader header, bool ihiRequired)
        {
            if (header == null || header.UserId.IsNullOrEmptyWhitespace() || header.OrganisationId.IsNullOrEmptyWhitespace())
            {
                throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0002, "The request header must name the user and the organisation (HPI-O).");
            }
            string hpio = HealthIdentifier.Unqualify(header.OrganisationId);
            if (!HealthIdentifier.IsValid(hpio, HealthIdentifier.HpioPrefix))
            {
                throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0002, "The organisation " + hpio + " in the request header is not a valid HPI-O.");
            }

            string ihi = HealthIdentifier.Unqualify(header.IhiNumber);
            if (ihi == null)
            {
                if (ihiRequired)
                {
                    throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0003, "The request header has no IHI.");
                }
                return null;
            }
            if (!HealthIdentifier.IsValid(ihi, HealthIdentifier.IhiPrefix))
            {
                throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0003, "The IHI " + ihi + " in the request header is not a valid IHI.");
            }
            return ihi;
        }

        /// <summary>The bare HPI-O of the header's organisation.</summary>
        internal static string Organisation(CommonPcehrHeader header)
        {
            return HealthIdentifier.Unqualify(header.OrganisationId);
        }

        /// <summary>The record of the IHI.</summary>
        /// <exception cref="PcehrFault">There is no record for the IHI.</exception>
        internal static StoredRecord RequireRecord(PcehrStore store, string ihi)
        {
            StoredRecord record = store.FindRecord(ihi);
            if (record == null)
            {
                throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0004, "There is no PCEHR for the IHI " + ihi + ".");
            }
            return record;
        }

        /// <summary>The access the organisation holds to the record, if it is in force.</summary>
        internal static StoredAccess FindAccess(StoredRecord record, string organisation, DateTime now)
        {
            return record.Access.FirstOrDefault(a => a.Organisation == organisation && a.IsValidAt(now));
        }

        /// <summary>The access the organisation holds to the record.</summary>
        /// <exception cref="PcehrFault">The organisation holds no access in force.</exception>
        internal static StoredAccess RequireAccess(StoredRecord record, string organisation, DateTime now)
        {
            StoredAccess access = FindAccess(record, organisation, now);
            if (access == null)
            {
                throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_5101, "The organisation " + organisation + " has not gained access to the PCEHR of " + record.Ihi + ".");
            }
            return access;
        }

        /// <summary>The HI service's record of the person with the IHI, or null.</summary>
        internal static RegisteredPerson Person(string ihi)
        {
            return HiRegistry.People.FirstOrDefault(p => p.Ihi == ihi);
        }

        /// <summary>The whole years from the date of birth to the given day.</summary>
        internal static int Age(DateTime dateOfBirth, DateTime today)
        {
            int age = today.Year - dateOfBirth.Year;
            return dateOfBirth.Date > today.Date.AddYears(-age) ? age - 1 : age;
        }
    }
}
