/*
 * Stores one contact entry for an individual provider: its value, a ReferenceItem for the contact
 * type, another for the purpose, and a preference number.
 */
namespace HIPS.P2P.Common.Model
{
    public partial class ProviderIndividualContact : ModelBase
    {
        public int ProviderIndividualContactId { get; set; }
        public int ProviderIndividualId { get; set; }
        public int ContactTypeReferenceItemId { get; set; }
        public int ContactPurposeReferenceItemId { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// Preference is a long, and this class neither enforces a range for it nor requires it to
        /// be unique per individual.
        /// </summary>
        public long Preference { get; set; }
    
        public virtual ProviderIndividual ProviderIndividual { get; set; }
        public virtual ReferenceItem ContactType { get; set; }
        public virtual ReferenceItem ContactPurpose { get; set; }
    }
}
