/*
 * Body element of a sealed message retrieval request, holding only the limit value.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.Decrypter.Service.Contract.Types.Smr
{
/// <summary>
/// Body of a sealed message retrieval request.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://torvirix.hips.smd/smd/svc/SealedMessageRetrieval/2011")]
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
