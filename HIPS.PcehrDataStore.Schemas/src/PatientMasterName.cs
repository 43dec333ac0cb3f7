using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// One name of a patient master.
    /// </summary>
    [Serializable]
    [KnownType(typeof(PatientMasterName))]
    [DataContract]
    public class PatientMasterName : BaseSchema
    {
        /// <summary>
        /// Only wraps the base Id, so both stay in step; the database generates the key.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? PatientMasterNameId { get { return Id; } set { Id = value; } }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int PatientMasterId { get; set; }

        /// <summary>
        /// Which kind of name this is, such as the current or the legal name.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int NameTypeId { get; set; }

        /// <summary>
        /// The title (hips.Title); null or -1 when there is none.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int? TitleId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string GivenNames { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string FamilyName { get; set; }

        /// <summary>
        /// The suffix (hips.Suffix); null or -1 when there is none.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int? SuffixId { get; set; }

        /// <summary>
        /// The given names and family name, as lists show the name.
        /// </summary>
        /// <returns>The name.</returns>
        public override string ToString()
        {
            return string.Format("{0} {1}", GivenNames, FamilyName).Trim();
        }
    }
}
