using System;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Xml;

namespace HIPS.SMD.Service.Contract.Types.Smd
{
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/xsd/SealedMessage/2010")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[Serializable]
public class MessageMetadataType {
    
    private System.DateTime creationTimeField;
    
    private System.DateTime expiryTimeField;
    
    private bool expiryTimeFieldSpecified;
    
    private string invocationIdField;
    
    private string receiverIndividualField;
    
    private string receiverOrganisationField;
    
    private string senderIndividualField;
    
    private string senderOrganisationField;
    
    private string serviceCategoryField;
    
    private string serviceInterfaceField;
    
    private RouteRecordEntryType[] routeRecordField;
    
    private OtherTransportMetadataEntryType[] otherTransportMetadataField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public System.DateTime creationTime {
        get {
            return this.creationTimeField;
        }
        set {
            this.creationTimeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public System.DateTime expiryTime {
        get {
            return this.expiryTimeField;
        }
        set {
            this.expiryTimeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool expiryTimeSpecified {
        get {
            return this.expiryTimeFieldSpecified;
        }
        set {
            this.expiryTimeFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public string invocationId {
        get {
            return this.invocationIdField;
        }
        set {
            this.invocationIdField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=3)]
    public string receiverIndividual {
        get {
            return this.receiverIndividualField;
        }
        set {
            this.receiverIndividualField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=4)]
    public string receiverOrganisation {
        get {
            return this.receiverOrganisationField;
        }
        set {
            this.receiverOrganisationField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=5)]
    public string senderIndividual {
        get {
            return this.senderIndividualField;
        }
        set {
            this.senderIndividualField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=6)]
    public string senderOrganisation {
        get {
            return this.senderOrganisationField;
        }
        set {
            this.senderOrganisationField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=7)]
    public string serviceCategory {
        get {
            return this.serviceCategoryField;
        }
        set {
            this.serviceCategoryField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=8)]
    public string serviceInterface {
        get {
            return this.serviceInterfaceField;
        }
        set {
            this.serviceInterfaceField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("routeRecord", Order=9)]
    public RouteRecordEntryType[] routeRecord {
        get {
            return this.routeRecordField;
        }
        set {
            this.routeRecordField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("otherTransportMetadata", Order=10)]
    public OtherTransportMetadataEntryType[] otherTransportMetadata {
        get {
            return this.otherTransportMetadataField;
        }
        set {
            this.otherTransportMetadataField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/xsd/SealedMessage/2010")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[Serializable]
public class OtherTransportMetadataEntryType {
    
    private string metadataTypeField;
    
    private object metadataValueField;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=0)]
    public string metadataType {
        get {
            return this.metadataTypeField;
        }
        set {
            this.metadataTypeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public object metadataValue {
        get {
            return this.metadataValueField;
        }
        set {
            this.metadataValueField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/xsd/SealedMessage/2010")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[Serializable]
public class RouteRecordEntryType {
    
    private bool sendIntermediateResponsesField;
    
    private InteractionType interactionField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public bool sendIntermediateResponses {
        get {
            return this.sendIntermediateResponsesField;
        }
        set {
            this.sendIntermediateResponsesField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public InteractionType interaction {
        get {
            return this.interactionField;
        }
        set {
            this.interactionField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ns.electronichealth.net.au/smd/svc/SealedMessageDelivery/2010")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[Serializable]
public class deliver {
    
    private SealedMessageType messageField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public SealedMessageType message {
        get {
            return this.messageField;
        }
        set {
            this.messageField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ns.electronichealth.net.au/smd/svc/SealedMessageDelivery/2010")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[Serializable]
public class deliverResponse {
    
    private DeliverStatusType statusField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public DeliverStatusType status {
        get {
            return this.statusField;
        }
        set {
            this.statusField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/svc/SealedMessageDelivery/2010")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[Serializable]
public class DeliverErrorType {
    
    private Trd.DeliveryResponseType deliveryResponseField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public Trd.DeliveryResponseType deliveryResponse {
        get {
            return this.deliveryResponseField;
        }
        set {
            this.deliveryResponseField = value;
        }
    }
}

[MessageContract(IsWrapped=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public class deliverRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ns.electronichealth.net.au/smd/svc/SealedMessageDelivery/2010", Order=0)]
    public HIPS.SMD.Service.Contract.Types.Smd.deliver deliver;
    
    public deliverRequest() {
    }
    
    public deliverRequest(HIPS.SMD.Service.Contract.Types.Smd.deliver deliver) {
        this.deliver = deliver;
    }
}

[MessageContract(IsWrapped=false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public class deliverResponse1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="deliverResponse", Namespace="http://ns.electronichealth.net.au/smd/svc/SealedMessageDelivery/2010", Order=0)]
    public HIPS.SMD.Service.Contract.Types.Smd.deliverResponse deliverResponse;
    
    public deliverResponse1() {
    }
    
    public deliverResponse1(HIPS.SMD.Service.Contract.Types.Smd.deliverResponse deliverResponse) {
        this.deliverResponse = deliverResponse;
    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/xsd/SealedMessage/2010")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[Serializable]
public class SealedMessageType {
    
    private MessageMetadataType metadataField;
    
    private EncryptedPayloadType encryptedPayloadField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public MessageMetadataType metadata {
        get {
            return this.metadataField;
        }
        set {
            this.metadataField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/xsp/xsd/EncryptedPayload/2010", Order=1)]
    public EncryptedPayloadType encryptedPayload {
        get {
            return this.encryptedPayloadField;
        }
        set {
            this.encryptedPayloadField = value;
        }
    }
}
}
