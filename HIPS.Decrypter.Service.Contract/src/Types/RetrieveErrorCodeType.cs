using System;
using System.Xml.Serialization;

namespace HIPS.Decrypter.Service.Contract.Types
{
/// <summary>
/// Code of a retrieval fault.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://torvirix.hips.smd/smd/svc/UnsealedMessageRetrieval/2011")]
[Serializable]
public enum RetrieveErrorCodeType {
    

}
}
