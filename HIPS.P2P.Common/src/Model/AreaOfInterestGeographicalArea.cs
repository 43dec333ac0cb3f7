/*
 * Links an area of interest to a state, a suburb or both, each given as a reference item.
 */
namespace HIPS.P2P.Common.Model
{
    public class AreaOfInterestGeographicalArea : ModelBase
    {
        public int AreaOfInterestGeographicalAreaId { get; set; }
        public int AreaOfInterestId { get; set; }
        /// <summary>
        /// Both ids are nullable, so a row may name a state, a suburb, both or neither; nothing
        /// here requires one.
        /// </summary>
        public int? StateReferenceItemId { get; set; }
        public int? SuburbReferenceItemId { get; set; }
        public virtual AreaOfInterest AreaOfInterest { get; set; }
        public virtual ReferenceItem Suburb { get; set; }
        public virtual ReferenceItem State { get; set; }
    }
}
