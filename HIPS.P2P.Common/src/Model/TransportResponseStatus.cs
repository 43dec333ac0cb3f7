/*
 * Defines one transport response status as an id and a description, and lists the responses that
 * carry it.
 */
namespace HIPS.P2P.Common.Model
{
    using System.Collections.Generic;
    
    public partial class TransportResponseStatus : ModelBase
    {
        /// <summary>
        /// The response list starts empty.
        /// </summary>
        public TransportResponseStatus()
        {
            this.TransportResponses = new List<TransportResponse>();
        }
    
        public int TransportResponseStatusId { get; set; }
        public string Description { get; set; }
    
        public virtual ICollection<TransportResponse> TransportResponses { get; set; }
    }
}
