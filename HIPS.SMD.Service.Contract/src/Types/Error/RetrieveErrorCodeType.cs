using System;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types.Error
{
/// <summary>
/// Code of an error message retrieval fault.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://torvirix.hips.smd/smd/svc/ErrorMessageRetrieval/2011")]
[Serializable]
public enum RetrieveErrorCodeType {
    

}
}
