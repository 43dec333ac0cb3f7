/*
 * Serializes a fault's detail as two elements in fixed order, the code before the message; the
 * class checks neither value and only stores what is set or read.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types
{
/// <summary>
/// Detail of a standard fault: an error code and the text that explains it.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/wsp/xsd/StandardError/2010")]
[Serializable]
public class StandardErrorType {
    
    private StandardErrorCodeType errorCodeField;
    
    private string messageField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public StandardErrorCodeType errorCode {
        get {
            return this.errorCodeField;
        }
        set {
            this.errorCodeField = value;
        }
    }
    
    /// <summary>
    /// A null message leaves the element out of the serialized fault altogether.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string message {
        get {
            return this.messageField;
        }
        set {
            this.messageField = value;
        }
    }
}
}
