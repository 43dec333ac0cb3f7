using System;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types.Smr
{
/// <summary>
/// Code of a sealed message retrieval fault.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://torvirix.hips.smd/smd/svc/SealedMessageRetrieval/2011")]
[Serializable]
public enum RetrieveErrorCodeType {
    

}
}
