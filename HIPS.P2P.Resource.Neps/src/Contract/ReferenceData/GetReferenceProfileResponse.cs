namespace HIPS.P2P.Resource.Neps.Contract.ReferenceData {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://healthdirect.org.au/neps/reference-data/v2.0")]
    public class GetReferenceProfileResponse {
        
        private ReferenceProfileType[] referenceProfilesField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ReferenceProfile", IsNullable=false)]
        public ReferenceProfileType[] ReferenceProfiles {
            get {
                return this.referenceProfilesField;
            }
            set {
                this.referenceProfilesField = value;
            }
        }
    }
}
