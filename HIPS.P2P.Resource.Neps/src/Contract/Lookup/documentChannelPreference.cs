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
    public class documentChannelPreference {
        
        private long documentChannelPreferenceIdField;
        
        private documentType documentTypeField;
        
        [XmlElementAttribute(Order=0)]
        public long documentChannelPreferenceId {
            get {
                return this.documentChannelPreferenceIdField;
            }
            set {
                this.documentChannelPreferenceIdField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public documentType documentType {
            get {
                return this.documentTypeField;
            }
            set {
                this.documentTypeField = value;
            }
        }
    }
}
