/*
 * Abstract base for every fault contract here, giving each a serialised message text and a fault
 * identifier.
 */
using System;
using System.Runtime.Serialization;

namespace HIPS.P2P.Service.Contract.Common.Fault
{
    [DataContract(Namespace = Constants.ServiceNamespace.COMMON_V1)]
    public abstract class FaultBase
    {
        [DataMember]
        public virtual String Message { get; set; }

        [DataMember]
        public virtual String FaultIdentifier { get; set; }
    }
}
