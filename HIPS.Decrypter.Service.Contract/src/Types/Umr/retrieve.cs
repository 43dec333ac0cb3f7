/*
 * Body element of an unsealed message retrieval request, holding only the limit value.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.Decrypter.Service.Contract.Types.Umr
{
/// <summary>
/// Body of an unsealed message retrieval request.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://torvirix.hips.smd/smd/svc/UnsealedMessageRetrieval/2011")]
[Serializable]
public class retrieve {
    
    private int limitField;
    
    /// <summary>
    /// A plain int has no Specified partner, so limit is always sent, and it is 0 if never set.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public int limit {
        get {
            return this.limitField;
        }
        set {
            this.limitField = value;
        }
    }
}
}
