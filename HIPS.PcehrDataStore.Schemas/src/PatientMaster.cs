using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;
using HIPS.PcehrDataStore.Schemas.Schemas;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// A patient across the hospitals of a health provider organisation network: the demographics,
    /// the enterprise (state) patient identifier, the IHI as last validated in the network, and the
    /// names, addresses and contacts of the patient.
    /// </summary>
    [Serializable]
    [KnownType(typeof(PatientMaster))]
    [DataContract]
    public class PatientMaster : BaseSchema
    {
        /// <summary>
        /// The name type of the patient's legal name (hips.NameType).
        /// </summary>
        private const int LegalNameTypeId = 1;

        /// <summary>
        /// The name type of the name the patient is currently known by (hips.NameType).
        /// </summary>
        private const int CurrentNameTypeId = 2;

        /// <summary>
        /// Initializes a new instance of the <see cref="PatientMaster"/> class with no names,
        /// addresses or contacts.
        /// </summary>
        public PatientMaster()
        {
            Names = new List<PatientMasterName>();
            Addresses = new List<Address>();
            Contacts = new List<Contact>();
        }

        /// <summary>
        /// Only wraps the base Id, so both stay in step; the database generates the key.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? PatientMasterId { get { return Id; } set { Id = value; } }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int CurrentSexId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public DateTime DateOfBirth { get; set; }

        /// <summary>
        /// Null while the patient is not known to have died.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public DateTime? DateOfDeath { get; set; }

        /// <summary>
        /// Held as a string so leading zeros survive.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string MedicareNumber { get; set; }

        /// <summary>
        /// The Medicare individual reference number.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string MedicareIrn { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string DvaNumber { get; set; }

        /// <summary>
        /// The enterprise patient identifier the state issues; unique within a network.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string StatePatientId { get; set; }

        /// <summary>
        /// The IHI in the network the patient master was read for, joined in by the read procedure.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string Ihi { get; set; }

        /// <summary>
        /// The IhiStatus of the IHI; -1 after a lookup that failed.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public int IhiStatusId { get; set; }

        /// <summary>
        /// The IhiRecordStatus of the IHI; -1 after a lookup that failed.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public int IhiRecordStatusId { get; set; }

        /// <summary>
        /// When the HI Service last validated the IHI; null when it never has.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public DateTime? IhiLastValidated { get; set; }

        /// <summary>
        /// The family name the IHI is registered under.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string RegisteredFamilyName { get; set; }

        /// <summary>
        /// The given name the IHI is registered under.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string RegisteredGivenName { get; set; }

        /// <summary>
        /// The sex the IHI is registered under.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public int RegisteredSexId { get; set; }

        /// <summary>
        /// The date of birth the IHI is registered under; the patient's own date of birth while
        /// none has been registered.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public DateTime RegisteredDateOfBirth { get; set; }

        /// <summary>
        /// The names of the patient, the current name first.
        /// </summary>
        [DataMember]
        public List<PatientMasterName> Names { get; set; }

        [DataMember]
        public List<Address> Addresses { get; set; }

        [DataMember]
        public List<Contact> Contacts { get; set; }

        /// <summary>
        /// Gets the name the patient is currently known by; the legal name when no other is
        /// recorded, and null when the patient has no name.
        /// </summary>
        public PatientMasterName CurrentName
        {
            get
            {
                return Names.FirstOrDefault(n => n.NameTypeId == CurrentNameTypeId)
                    ?? Names.FirstOrDefault(n => n.NameTypeId == LegalNameTypeId)
                    ?? Names.FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the legal name of the patient; the current name when no legal name is recorded,
        /// and null when the patient has no name.
        /// </summary>
        public PatientMasterName LegalName
        {
            get
            {
                return Names.FirstOrDefault(n => n.NameTypeId == LegalNameTypeId)
                    ?? Names.FirstOrDefault(n => n.NameTypeId == CurrentNameTypeId)
                    ?? Names.FirstOrDefault();
            }
        }

        /// <summary>
        /// Sets the name the patient is currently known by. A stored current name is changed in
        /// place (so it keeps its key); otherwise a new current name is added. Either way the
        /// current name becomes the first of <see cref="Names"/>.
        /// </summary>
        /// <param name="titleId">The title (hips.Title); null or -1 when there is none.</param>
        /// <param name="givenNames">The given names.</param>
        /// <param name="familyName">The family name.</param>
        /// <param name="suffixId">The suffix (hips.Suffix); null or -1 when there is none.</param>
        public void SetNewCurrentName(int? titleId, string givenNames, string familyName, int? suffixId)
        {
            var name = Names.FirstOrDefault(n => n.NameTypeId == CurrentNameTypeId)
                ?? new PatientMasterName { NameTypeId = CurrentNameTypeId };
            name.PatientMasterId = PatientMasterId ?? 0;
            name.TitleId = titleId;
            name.GivenNames = givenNames;
            name.FamilyName = familyName;
            name.SuffixId = suffixId;
            Names.Remove(name);
            Names.Insert(0, name);
        }

        /// <summary>
        /// Makes a new, unsaved patient master with the same details, names, addresses and
        /// contacts as this one under another state patient identifier. Every key of the copy is
        /// cleared, so saving it stores new rows.
        /// </summary>
        /// <param name="statePatientId">The state patient identifier of the copy.</param>
        /// <returns>The copy.</returns>
        public PatientMaster CloneToNewStatePatientId(string statePatientId)
        {
            PatientMaster clone;
            using (var stream = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(stream, this);
                stream.Position = 0;
                clone = (PatientMaster)formatter.Deserialize(stream);
            }

            clone.PatientMasterId = null;
            clone.StatePatientId = statePatientId;
            clone.DateModified = null;
            foreach (var name in clone.Names)
            {
                name.PatientMasterNameId = null;
                name.PatientMasterId = 0;
                name.DateModified = null;
            }

            foreach (var address in clone.Addresses)
            {
                address.AddressId = null;
                address.DateModified = null;
            }

            foreach (var contact in clone.Contacts)
            {
                contact.ContactId = null;
                contact.DateModified = null;
            }

            return clone;
        }
    }
}
