/*
 * Records a message raised during a service call, with a level, origin, optional code, description
 * and optional data. Messages nests child messages of the same type, forming a tree.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;


namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// This class is used to record a message that is propogated from the I/O layer.
    /// for a service invocation call.
    /// </summary>
    [DataContract(Namespace="http://torvirix.hips.p2p/2014/03")]
    public class 
        Message
    {
        
        /// <summary>
        /// Messages starts empty so child messages can be added at once.
        /// </summary>
        public Message()
        {
            this.Messages = new List<Message>();
        }

        [DataMember(IsRequired=true)]
        public MessageLevel 
            Level
        {
            get;
            set;
        }

        [DataMember(IsRequired = true)]
        public string 
            Origin
        {
            get;
            set;
        }

        [DataMember(IsRequired=false)]
        public string 
            Code
        {
            get;
            set;
        }

        [DataMember(IsRequired=true)]
        public string 
            Description
        {
            get;
            set;
        }

        /// <summary>
        /// Required, so a received message must carry a Messages element, even if it is empty.
        /// </summary>
        [DataMember(IsRequired=true)]
        public List<Message> Messages
        {
            get;
            set;
        }

        /// <summary>
        /// Typed as object, so DataContractSerializer can send a value here only if its runtime
        /// type is a known type of the contract.
        /// </summary>
        [DataMember(IsRequired=false)]
        public object
            Data
        {
            get;
            set;
        }

    }
}
