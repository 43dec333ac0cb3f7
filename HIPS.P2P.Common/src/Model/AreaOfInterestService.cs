/*
 * Link entity joining an area of interest to a service reference item, by key and by navigation
 * property.
 */
namespace HIPS.P2P.Common.Model
{
   public class AreaOfInterestService : ModelBase
   {
      public int AreaOfInterestId { get; set; }
      public int ServiceReferenceItemId { get; set; }
      public virtual AreaOfInterest AreaOfInterest { get; set; }
      public virtual ReferenceItem Service { get; set; }
   }
}
