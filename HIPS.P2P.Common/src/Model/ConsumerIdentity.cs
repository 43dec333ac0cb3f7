/*
 * Identifies a patient by hospital record number and code, name, date of birth, sex and IHI
 * details.
 */
using System;

namespace HIPS.P2P.Common.Model
{
    public class ConsumerIdentity
    {
        public string Mrn { get; set; }
        public string HospitalCode { get; set; }
        public string HospitalCodeSystem { get; set; }
        public string FamilyName { get; set; }
        public string GivenNames { get; set; }
        /// <summary>
        /// Not nullable, so an unset date of birth reads as DateTime.MinValue, not as missing.
        /// </summary>
        public DateTime DateOfBirth { get; set; }
        /// <summary>
        /// Written in full so it always means the Sex type in HIPS.P2P.Common, whatever a plain Sex
        /// would resolve to inside this namespace.
        /// </summary>
        public HIPS.P2P.Common.Sex Sex { get; set; }
        public string Ihi { get; set; }
        public string IhiStatus { get; set; }
        public string IhiRecordStatus { get; set; }
        public DateTime? IhiLastValidated { get; set; }
    }
}
