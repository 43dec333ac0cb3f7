using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// A hospital (facility) with the health provider organisation it belongs to, its logo and the
    /// codes it is known by in each code system.
    /// </summary>
    [Serializable]
    [KnownType(typeof(Hospital))]
    [DataContract]
    public class Hospital : BaseListSchema
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Hospital"/> class with no codes.
        /// </summary>
        public Hospital()
        {
            Codes = new List<HospitalCode>();
        }

        /// <summary>
        /// Only wraps the base Id, so both stay in step; the database generates the key.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? HospitalId { get { return Id; } set { Id = value; } }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string Name { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int HealthProviderOrganisationId { get; set; }

        /// <summary>
        /// The network of the health provider organisation, joined in by the read procedure.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public int HealthProviderOrganisationNetworkId { get; set; }

        /// <summary>
        /// The HPI-O of the health provider organisation, joined in by the read procedure.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string HpiO { get; set; }

        /// <summary>
        /// The name of the health provider organisation, joined in by the read procedure.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string HpioName { get; set; }

        /// <summary>
        /// The serial of the certificate for HI Service calls, joined in by the read procedure.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string HiCertSerial { get; set; }

        /// <summary>
        /// The serial of the certificate for PCEHR calls and document signing, joined in by the
        /// read procedure.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string PcehrCertSerial { get; set; }

        /// <summary>
        /// The logo image put into the CDA documents made for this hospital; null when it has none.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public byte[] Logo { get; set; }

        /// <summary>
        /// The codes of the hospital, loaded separately from the hospital codes.
        /// </summary>
        [DataMember]
        public List<HospitalCode> Codes { get; set; }

        /// <summary>
        /// Gets the code of this hospital in the given code system.
        /// </summary>
        /// <param name="codeSystemCode">The code of the code system.</param>
        /// <returns>The hospital code, or null when the hospital has no code in that system.</returns>
        public string GetCode(string codeSystemCode)
        {
            HospitalCode code = Codes == null ? null : Codes.FirstOrDefault(c => c.CodeSystemCode == codeSystemCode);
            return code == null ? null : code.Code;
        }
    }
}
