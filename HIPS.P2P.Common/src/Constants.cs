/*
 * Gathers fixed string values into nested static classes by topic, so callers write
 * Constants.ChannelTypeCode.SMD and the like instead of literals. Each member is a const, so C#
 * copies its value into every compiled caller: after changing one, rebuild all assemblies that use
 * it, and note that strings already stored elsewhere keep the old text.
 */
namespace HIPS.P2P.Common
{
   /// <summary>
   /// Has no members of its own; only the nested classes below carry values.
   /// </summary>
   public class Constants
   {
      /// <summary>
      /// Dotted object identifier strings kept as opaque text; nothing in this class splits or
      /// checks them.
      /// </summary>
      public static class CertificatePolicyOid
      {
         public const string MA_INDIVIDUAL = "1.2.36.174030967.1.5.1.2";
         public const string MA_SITE = "1.2.36.174030967.1.6.1.2";
         public const string MA_INDIVIDUAL_HPII = "1.2.36.174030967.1.7.1.1";
         public const string MA_OMO = "1.2.36.174030967.1.8.1.1";
         public const string NASH_PROVIDER_ORGANISATION = "1.2.36.174030967.1.10.1.1";
         public const string NASH_INDIVIDUAL_PROVIDER = "1.2.36.174030967.1.11.1.1";
         public const string NASH_SUPPORTING_ORGANISATION = "1.2.36.174030967.1.12.1.1";
      }

      /// <summary>
      /// Code lengths vary: most are three letters, but SECURE_EMAIL and NA are not, so no
      /// fixed-width field or check fits every value.
      /// </summary>
      public static class ChannelTypeCode
      {
         public const string POST = "PST";
         public const string FAX = "FAX";
         public const string PROPRIETARY = "PRT";
         public const string SMD = "SMD";
         public const string SECURE_EMAIL = "SECURE_EMAIL";
         public const string SWT = "SWT";
         public const string NA = "NA";
      }

      /// <summary>
      /// Status values are single PascalCase words without spaces, a different style from the
      /// display texts in ProviderIdentifierStatusDescription.
      /// </summary>
      public static class IhiStatus
      {
         public const string ACTIVE = "Active";
         public const string DECEASED = "Deceased";
         public const string RETIRED = "Retired";
         public const string EXPIRED = "Expired";
         public const string RESOLVED = "Resolved";
         public const string UNKNOWN = "Unknown";
         public const string DUPLICATE_IHI = "DuplicateIhi";
         public const string DUPLICATE_PATIENT = "DuplicatePatient";
         public const string MERGE_CONFLICT = "MergeConflict";
         public const string SERVICE_UNAVAILABLE = "ServiceUnavailable";
         public const string MEDICARE_DVA_CHANGE_MISMATCH = "MedicareDvaChangeMismatch";
         public const string DEMOGRAPHIC_MISMATCH = "DemographicMismatch";
      }

      /// <summary>
      /// Single-letter codes whose letter does not always match the member's initial, for example
      /// PROFESSIONAL_NAME is B and REGISTERED_NAME is L, so look values up here rather than
      /// deriving them.
      /// </summary>
      public static class IndividualNameUsage
      {
         public const string MAIDEN_NAME = "M";
         public const string NEWBORN_NAME = "N";
         public const string OTHER_NAME = "O";
         public const string PROFESSIONAL_NAME = "B";
         public const string REGISTERED_NAME = "L";
         public const string REPORTING_NAME = "R";
      }

      /// <summary>
      /// Every value here equals its member name, for example HPIO is "HPIO".
      /// </summary>
      public static class NationalProviderIdentifierType
      {
         public const string NEPSI = "NEPSI";
         public const string NEPSO = "NEPSO";
         public const string HPII = "HPII";
         public const string HPIO = "HPIO";
         public const string AHPRA = "AHPRA";
         public const string ABN = "ABN";
         public const string ACN = "ACN";
         public const string NHSDI = "NHSDI";
         public const string NHSDO = "NHSDO";
         public const string PLID = "PLID";
         public const string NHSDS = "NHSDS";
         public const string PVN = "PVN";
      }

      /// <summary>
      /// Lower-case dotted names; when one is used as an activity message origin,
      /// LogExtensions.ActivityMessage puts it before a dot and the message code in the logged
      /// line.
      /// </summary>
      public static class Origin
      {
         public const string HIPS = "torvirix.hips";
         public const string HIPS_P2P = "torvirix.hips.p2p";
         public const string HIPS_SMD = "torvirix.hips.smd";
         public const string NEPS = "hda.neps";
      }

      /// <summary>
      /// Short status codes; each has a partner of the same member name in
      /// ProviderIdentifierStatusDescription, for example DEACTIVATED pairs D with Deactivated.
      /// </summary>
      public static class ProviderIdentifierStatus
      {
         public const string ACTIVE = "A";
         public const string DEACTIVATED = "D";
         public const string RETIRED = "R";
         public const string UNRESOLVED_ALERT_SEND = "UA-SEND";
         public const string UNRESOLVED_ALERT_RESOLVED = "UA-RESOLVED";
         public const string UNRESOLVED_ALERT_NAME = "UA-NAME";
      }

      /// <summary>
      /// Only the shared member names tie these texts to ProviderIdentifierStatus, so add or rename
      /// a status in both classes together.
      /// </summary>
      public static class ProviderIdentifierStatusDescription
      {
         public const string ACTIVE = "Active";
         public const string DEACTIVATED = "Deactivated";
         public const string RETIRED = "Retired";
         public const string UNRESOLVED_ALERT_SEND = "Unresolved Alert - Invalid HPI for Send";
         public const string UNRESOLVED_ALERT_RESOLVED = "Unresolved Alert - Invalid Resolved HPI-I";
         public const string UNRESOLVED_ALERT_NAME = "Unresolved Alert - Invalid Name Change";
      }

      /// <summary>
      /// This and the URI-valued groups that follow are identifiers written as URIs; as strings,
      /// any change in case, spelling or trailing slash gives a different value.
      /// </summary>
      public static class QcrType
      {
         public const string PEM = "http://ns.electronichealth.net.au/qcr/type/pem/2010";
         public const string HTTP = "http://ns.electronichealth.net.au/qcr/type/http/2010";
         public const string LDAP = "http://ns.electronichealth.net.au/qcr/type/ldap/2010";
      }

      public static class QualifiedIdentifierNamespace
      {
         public const string HPIO = "http://ns.electronichealth.net.au/id/hi/hpio/1.0";
         public const string HPII = "http://ns.electronichealth.net.au/id/hi/hpii/1.0";
         public const string IHI = "http://ns.electronichealth.net.au/id/hi/ihi/1.0";
         public const string CSP = "http://ns.electronichealth.net.au/id/hi/csp/1.0";
      }

      /// <summary>
      /// Upper-case values, unlike the PascalCase words in IhiStatus.
      /// </summary>
      public static class ReferenceDataStatus
      {
         public const string ACTIVE = "ACTIVE";
         public const string INACTIVE = "INACTIVE";
      }

      public static class ServiceCategory
      {
         public const string SMR = "http://ns.electronichealth.net.au/smd/sc/SealedMessageRetrieval/2010";
         public const string TRD = "http://ns.electronichealth.net.au/smd/sc/TransportResponseDelivery/2010";
         public const string TRR = "http://ns.electronichealth.net.au/smd/sc/TransportResponseRetrieval/2010";
      }

      /// <summary>
      /// SMR_TLS, TRD_TLS and TRR_TLS use the same abbreviations as the SMR, TRD and TRR members of
      /// ServiceCategory.
      /// </summary>
      public static class ServiceInterface
      {
         public const string SMD_TLS = "http://ns.electronichealth.net.au/smd/intf/SealedMessageDelivery/TLS/2010";
         public const string SMID_TLS = "http://ns.electronichealth.net.au/smd/intf/SealedImmediateMessageDelivery/TLS/2010";
         public const string SMR_TLS = "http://ns.electronichealth.net.au/smd/intf/SealedMessageRetrieval/TLS/2010";
         public const string TRD_TLS = "http://ns.electronichealth.net.au/smd/intf/TransportResponseDelivery/TLS/2010";
         public const string TRR_TLS = "http://ns.electronichealth.net.au/smd/intf/TransportResponseRetrieval/TLS/2010";
      }

      public static class UseQualifier
      {
         public const string WSS_KEYENC = "http://ns.electronichealth.net.au/wsp/qcr/use/wss/keyenc/2010";
         public const string PAYLOAD = "http://ns.electronichealth.net.au/smd/qcr/use/payload/2010";
         public const string PAYLOAD_KEYENC = "http://ns.electronichealth.net.au/smd/qcr/use/payload/keyenc/2010";
      }
   }
}
