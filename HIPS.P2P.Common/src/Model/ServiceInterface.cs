/*
 * Describes a service interface, with a qualified identifier, name, comments and priority number,
 * and lists the interaction records that use it.
 */
namespace HIPS.P2P.Common.Model
{
    using System.Collections.Generic;
    
    public partial class ServiceInterface : ModelBase
    {
        public ServiceInterface()
        {
            // The interaction record list starts empty.
            this.InteractionRecords = new List<InteractionRecord>();
        }
    
        public int ServiceInterfaceId { get; set; }
        public string QualifiedIdentifier { get; set; }
        public string Name { get; set; }
        public string AdditionalComments { get; set; }
        /// <summary>
        /// PriorityNumber is a plain int, and this class enforces no range and no uniqueness for
        /// it.
        /// </summary>
        public int PriorityNumber { get; set; }
    
        public virtual ICollection<InteractionRecord> InteractionRecords { get; set; }
    }
}
