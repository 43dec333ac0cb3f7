namespace HIPS.P2P.Resource.Neps.Contract.ReferenceData {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://healthdirect.org.au/neps/reference-data/v2.0")]
    public class referenceData {
        
        private referenceSet referenceSetField;
        
        private result[] resultField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public referenceSet referenceSet {
            get {
                return this.referenceSetField;
            }
            set {
                this.referenceSetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("result", Order=1)]
        public result[] result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
}
