/*
 * Fault that carries a list of detail messages in addition to the base message and identifier.
 */
namespace HIPS.P2P.Service.Contract.Common.Fault
{
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using HIPS.P2P.Service.Contract.Common.DTO;

	[DataContract(Namespace = HIPS.P2P.Service.Contract.Common.Constants.ServiceNamespace.COMMON_V1)]
	public class InvalidRequestFault:FaultBase
	{
	    /// <summary>
	    /// The list starts empty so code adding messages needs no null check.
	    /// </summary>
	    public InvalidRequestFault()
	    {
	        Messages = new List<Message>();
	    }

		[DataMember]
        public virtual List<Message> Messages { get; set; }
	}
}
