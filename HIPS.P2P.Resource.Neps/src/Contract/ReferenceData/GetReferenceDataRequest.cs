namespace HIPS.P2P.Resource.Neps.Contract.ReferenceData {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://healthdirect.org.au/neps/reference-data/v2.0")]
    public class GetReferenceDataRequest {
        
        private ReferenceDataType referenceDataTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ReferenceDataType referenceDataType {
            get {
                return this.referenceDataTypeField;
            }
            set {
                this.referenceDataTypeField = value;
            }
        }
    }
}
