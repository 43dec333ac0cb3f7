namespace HIPS.P2P.Resource.Neps.Contract.ReferenceData {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://healthdirect.org.au/neps/reference-data/v2.0")]
    public class GetReferenceDataResponse {
        
        private referenceData referenceDataField;
        
        private serviceMessages serviceMessagesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public referenceData referenceData {
            get {
                return this.referenceDataField;
            }
            set {
                this.referenceDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://healthdirect.org.au/neps/common/v1.0", Order=1)]
        public serviceMessages serviceMessages {
            get {
                return this.serviceMessagesField;
            }
            set {
                this.serviceMessagesField = value;
            }
        }
    }
}
