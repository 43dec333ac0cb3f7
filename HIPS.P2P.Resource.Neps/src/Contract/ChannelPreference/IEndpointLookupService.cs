using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using HIPS.P2P.Resource.Neps.Contract.Lookup;

namespace HIPS.P2P.Resource.Neps.Contract.ChannelPreference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://healthdirect.org.au/documentchannelpreference/v1.0")]
    public class listDocChannelPreferencesRequest {
        
        private string qualifiedIdentifierField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string qualifiedIdentifier {
            get {
                return this.qualifiedIdentifierField;
            }
            set {
                this.qualifiedIdentifierField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://healthdirect.org.au/documentchannelpreference/v1.0")]
    public class listDocChannelPreferencesResponse {
        
        private documentChannelPreference[] documentChannelPreferencesField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("documentChannelPreference", IsNullable=false)]
        public documentChannelPreference[] documentChannelPreferences {
            get {
                return this.documentChannelPreferencesField;
            }
            set {
                this.documentChannelPreferencesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://healthdirect.org.au/documentchannelpreference/v1.0")]
    public class documentChannelPreference {
        
        private long documentChannelPreferenceIdField;

        private bool documentChannelPreferenceIdFieldSpecified;

        private documentType documentTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long documentChannelPreferenceId {
            get {
                return this.documentChannelPreferenceIdField;
            }
            set {
                this.documentChannelPreferenceIdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool documentChannelPreferenceIdSpecified {
            get {
                return this.documentChannelPreferenceIdFieldSpecified;
            }
            set {
                this.documentChannelPreferenceIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public documentType documentType {
            get {
                return this.documentTypeField;
            }
            set {
                this.documentTypeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://healthdirect.org.au/documentchannelpreference/v1.0")]
    public class documentType {
        
        private string documentTypeNameField;

        private channelType[] channelTypesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string documentTypeName {
            get {
                return this.documentTypeNameField;
            }
            set {
                this.documentTypeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("channelType", IsNullable=false)]
        public channelType[] channelTypes {
            get {
                return this.channelTypesField;
            }
            set {
                this.channelTypesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://healthdirect.org.au/documentchannelpreference/v1.0")]
    public class channelType {
        
        private string channelTypeNameField;

        private long preferenceField;

        private channelCarrier[] channelCarriersField;

        private string documentFormatField;

        private documentExtensionData documentExtensionDataField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string channelTypeName {
            get {
                return this.channelTypeNameField;
            }
            set {
                this.channelTypeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long preference {
            get {
                return this.preferenceField;
            }
            set {
                this.preferenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("channelCarrier", IsNullable=false)]
        public channelCarrier[] channelCarriers {
            get {
                return this.channelCarriersField;
            }
            set {
                this.channelCarriersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string documentFormat {
            get {
                return this.documentFormatField;
            }
            set {
                this.documentFormatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public documentExtensionData documentExtensionData {
            get {
                return this.documentExtensionDataField;
            }
            set {
                this.documentExtensionDataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://healthdirect.org.au/documentchannelpreference/v1.0")]
    public class channelCarrier {
        
        private string channelCarrierNameField;

        private long preferenceField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string channelCarrierName {
            get {
                return this.channelCarrierNameField;
            }
            set {
                this.channelCarrierNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long preference {
            get {
                return this.preferenceField;
            }
            set {
                this.preferenceField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://healthdirect.org.au/documentchannelpreference/v1.0")]
    public class documentExtensionData {
        
        private string itemField;

        private ItemChoiceType itemElementNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("extensionAddressId", typeof(string), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("extensionValue", typeof(string), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("interactionTypeId", typeof(string), Order=0)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://healthdirect.org.au/documentchannelpreference/v1.0")]
    public class deleteDocChannelPreferenceRequest {
        
        private long documentChannelPreferenceIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long documentChannelPreferenceId {
            get {
                return this.documentChannelPreferenceIdField;
            }
            set {
                this.documentChannelPreferenceIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://healthdirect.org.au/documentchannelpreference/v1.0")]
    public class deleteDocChannelPreferenceResponse {
        
        private ResultCodeType resultField;

        private bool resultFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ResultCodeType result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool resultSpecified {
            get {
                return this.resultFieldSpecified;
            }
            set {
                this.resultFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://healthdirect.org.au/documentchannelpreference/v1.0")]
    public class createDocChannelPreferenceRequest {
        
        private documentType documentTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public documentType documentType {
            get {
                return this.documentTypeField;
            }
            set {
                this.documentTypeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://healthdirect.org.au/documentchannelpreference/v1.0")]
    public class createDocChannelPreferenceResponse {

        private ResultCodeType resultField;

        private bool resultFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ResultCodeType result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool resultSpecified {
            get {
                return this.resultFieldSpecified;
            }
            set {
                this.resultFieldSpecified = value;
            }
        }
    }
}
