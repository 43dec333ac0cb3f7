namespace HIPS.P2P.Resource.Neps.Contract.Lookup
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://healthdirect.org.au/neps/common/v1.0")]
    public class channelType {
        
        private refUriAttr channelTypeUriField;
        
        private string preferenceField;
        
        private channelCarrier[] channelCarriersField;
        
        private refUriAttr documentFormatUriField;
        
        private proprietaryValue[] proprietaryValuesField;
        
        [XmlElementAttribute(Order=0)]
        public refUriAttr channelTypeUri {
            get {
                return this.channelTypeUriField;
            }
            set {
                this.channelTypeUriField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string preference {
            get {
                return this.preferenceField;
            }
            set {
                this.preferenceField = value;
            }
        }
        
        [XmlArrayAttribute(Order=2)]
        [XmlArrayItemAttribute("channelCarrier", IsNullable=false)]
        public channelCarrier[] channelCarriers {
            get {
                return this.channelCarriersField;
            }
            set {
                this.channelCarriersField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public refUriAttr documentFormatUri {
            get {
                return this.documentFormatUriField;
            }
            set {
                this.documentFormatUriField = value;
            }
        }
        
        [XmlArrayAttribute(Order=4)]
        [XmlArrayItemAttribute("proprietaryValue", IsNullable=false)]
        public proprietaryValue[] proprietaryValues {
            get {
                return this.proprietaryValuesField;
            }
            set {
                this.proprietaryValuesField = value;
            }
        }
    }
}
