/*
 * Defines a sex code with a description, and lists the message payloads that use it.
 */
namespace HIPS.P2P.Common.Model
{
    using System.Collections.Generic;
    
    public partial class Sex : ModelBase
    {
        /// <summary>
        /// The payload list starts empty. ProviderIndividual does not use this class; it records
        /// sex through a ReferenceItem instead.
        /// </summary>
        public Sex()
        {
            this.MessagePayloads = new List<MessagePayload>();
        }
    
        public int SexId { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
    
        public virtual ICollection<MessagePayload> MessagePayloads { get; set; }
    }
}
