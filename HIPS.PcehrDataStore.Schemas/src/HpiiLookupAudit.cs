/*
 * Records one audit row for a lookup. The row holds the search inputs (names, date of birth, sex,
 * address parts and identifier type and value), operator details, the web service name and
 * version, message ids, a status, and the raw request and response text. Request and Response
 * rewrite an XML encoding declaration as they are set. The constructor starts HpiiStatusId at -1
 * instead of null, and every other property is a plain auto-property.
 */
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

using System;
using System.Runtime.Serialization;

namespace HIPS.PcehrDataStore.Schemas
{
    [Serializable]
    [KnownType(typeof(HpiiLookupAudit))]
    [DataContract]
    public class HpiiLookupAudit : BaseSchema
    {
        /// <summary>
        /// Backing fields for Request and Response; only their setters write them, so the encoding
        /// rewrite applies to every stored value.
        /// </summary>
        private string request;
        private string response;
        public HpiiLookupAudit()
        {
            // Starts at -1 rather than null, so an audit saved without a status carries -1 in this
            // nullable column; assigning null afterwards still stores null.
            HpiiStatusId = -1;
        }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string AustralianState { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string BatchIdentifier { get; set; }

        /// <summary>
        /// Nullable, so it stays null when no batch item is given.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int? BatchItemId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string CountryCode { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public DateTime? DateOfBirth { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string FamilyName { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string GivenNames { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string HiWebServiceName { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string HiWebServiceVersion { get; set; }

        /// <summary>
        /// Primary key held in the inherited Id; both names read and write the same value.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public new int? HpiiLookupAuditId { get { return Id; } set { Id = value; } }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string HpiiNumber { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int? HpiiStatusId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string HpiO { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string IdentifierType { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string IdentifierValue { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string Message { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string Operator { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string OperatorHpiI { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string Postcode { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string RegistrationId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string Request
        {
            get
            {
                return request;
            }
            set
            {
                // Null and empty values are stored unchanged. Any other value has every exact,
                // case-sensitive occurrence of encoding="UTF-8" replaced, so <?xml version="1.0"
                // encoding="UTF-8"?> is stored with encoding="UTF-16". Single quotes or a
                // lowercase utf-8 are not matched.
                if (!string.IsNullOrEmpty(value))
                {
                    request = value.Replace("encoding=\"UTF-8\"", "encoding=\"UTF-16\"");
                }
                else
                {
                    request = value;
                }
            }
        }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string Response
        {
            get
            {
                return response;
            }
            set
            {
                // Same rewrite as Request: null or empty passes through, otherwise each
                // encoding="UTF-8" becomes encoding="UTF-16", and the getter returns the rewritten
                // text, not the text that was passed in.
                if (!string.IsNullOrEmpty(value))
                {
                    response = value.Replace("encoding=\"UTF-8\"", "encoding=\"UTF-16\"");
                }
                else
                {
                    response = value;
                }
            }
        }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string ServiceMessageRequestID { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string ServiceMessageResponseID { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string Sex { get; set; }
    }
}
