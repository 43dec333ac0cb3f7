/*
 * Stores one contact value for a provider location, typed and purposed by reference items and
 * ranked by preference.
 */
namespace HIPS.P2P.Common.Model
{
    public class ProviderLocationContact : ModelBase
    {
        public int ProviderLocationContactId { get; set; }
        public int ProviderLocationId { get; set; }
        public int ContactPurposeReferenceItemId { get; set; }
        /// <summary>
        /// Both coded ids are required, so every contact has a type and a purpose.
        /// </summary>
        public int ContactTypeReferenceItemId { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// A long, like the Preference fields on channel types and carriers.
        /// </summary>
        public long Preference { get; set; }
        public virtual ProviderLocation ProviderLocation { get; set; }
        public virtual ReferenceItem ContactPurpose { get; set; }
        public virtual ReferenceItem ContactType { get; set; }
    }
}
