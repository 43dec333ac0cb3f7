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
    public class channelCarrier {
        
        private refUriAttr channelCarrierUriField;
        
        private string preferenceField;
        
        private proprietaryValue[] proprietaryValuesField;
        
        [XmlElementAttribute(Order=0)]
        public refUriAttr channelCarrierUri {
            get {
                return this.channelCarrierUriField;
            }
            set {
                this.channelCarrierUriField = value;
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
