/*
 * Stores one address of a provider location, in structured parts, as a single unstructured line or
 * both, with optional coordinates. Each coded part is a reference item, held as an id plus a
 * navigation property.
 */
namespace HIPS.P2P.Common.Model
{
    public class ProviderLocationAddress : ModelBase
    {
        public int ProviderLocationAddressId { get; set; }
        public int ProviderLocationId { get; set; }
        /// <summary>
        /// The only non-nullable coded field, so every address must state its contact purpose;
        /// every other coded part may be left empty.
        /// </summary>
        public int ContactPurposeReferenceItemId { get; set; }
        public int? FlatTypeReferenceItemId { get; set; }
        public int? LevelTypeReferenceItemId { get; set; }
        public int? StreetTypeReferenceItemId { get; set; }
        public int? StreetSuffixReferenceItemId { get; set; }
        public int? PostalDeliveryTypeReferenceItemId { get; set; }
        public int? SuburbReferenceItemId { get; set; }
        public int? StateReferenceItemId { get; set; }
        /// <summary>
        /// Sits beside the structured fields below; nothing here requires one form or the other or
        /// checks that they agree.
        /// </summary>
        public string UnstructuredAddressLine { get; set; }
        public string AddressSiteName { get; set; }
        /// <summary>
        /// Numbers are stored as strings, so letters, ranges and leading zeros are kept exactly as
        /// given.
        /// </summary>
        public string FlatNumber { get; set; }
        public string LevelNumber { get; set; }
        public string LotNumber { get; set; }
        public string StreetNumber { get; set; }
        public string StreetName { get; set; }
        public string PostalDeliveryNumber { get; set; }
        /// <summary>
        /// Both nullable, so an address may have no coordinates; nothing here requires both to be
        /// set together.
        /// </summary>
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public virtual ProviderLocation ProviderLocation { get; set; }
        /// <summary>
        /// Each of these eight navigation properties matches the id above that starts with the same
        /// word, such as FlatType with FlatTypeReferenceItemId.
        /// </summary>
        public virtual ReferenceItem ContactPurpose { get; set; }
        public virtual ReferenceItem FlatType { get; set; }
        public virtual ReferenceItem LevelType { get; set; }
        public virtual ReferenceItem StreetType { get; set; }
        public virtual ReferenceItem StreetSuffix { get; set; }
        public virtual ReferenceItem PostalDeliveryType { get; set; }
        public virtual ReferenceItem Suburb { get; set; }
        public virtual ReferenceItem State { get; set; }
    }
}
