using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml;

namespace HIPS.SMD.Service.Contract.Types.Trd
{
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/xsd/TransportResponse/2010")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[Serializable]
public class DeliveryResponseType {
    
    private ResponseClassType responseClassField;
    
    private string responseCodeField;
    
    private string messageField;
    
    private byte[] digestValueField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public ResponseClassType responseClass {
        get {
            return this.responseClassField;
        }
        set {
            this.responseClassField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=1)]
    public string responseCode {
        get {
            return this.responseCodeField;
        }
        set {
            this.responseCodeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public string message {
        get {
            return this.messageField;
        }
        set {
            this.messageField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=3)]
    public byte[] digestValue {
        get {
            return this.digestValueField;
        }
        set {
            this.digestValueField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/svc/TransportResponseDelivery/2010")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[Serializable]
public class DeliverErrorType {
    
    private DeliverErrorCodeType errorCodeField;
    
    private string messageField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public DeliverErrorCodeType errorCode {
        get {
            return this.errorCodeField;
        }
        set {
            this.errorCodeField = value;
        }
    }
    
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

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/xsd/TransportResponse/2010")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[Serializable]
public class TransportResponseType {
    
    private TransportResponseMetadataType metadataField;
    
    private DeliveryResponseType deliveryResponseField;
    
    private bool finalField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public TransportResponseMetadataType metadata {
        get {
            return this.metadataField;
        }
        set {
            this.metadataField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public DeliveryResponseType deliveryResponse {
        get {
            return this.deliveryResponseField;
        }
        set {
            this.deliveryResponseField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public bool final {
        get {
            return this.finalField;
        }
        set {
            this.finalField = value;
        }
    }
}
}
