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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://healthdirect.org.au/neps/lookup/v2.1")]
    public class GetInteractionRecordsforProviderOrganisationRequest {
        
        private HIPS.P2P.Resource.Neps.Contract.Lookup.identifier identifierField;
        
        private string[] payloadSchemeField;
        
        private string[] serviceInterfaceField;
        
        [XmlElementAttribute(Namespace="http://healthdirect.org.au/neps/common/v1.0", Order=0)]
        public HIPS.P2P.Resource.Neps.Contract.Lookup.identifier identifier {
            get {
                return this.identifierField;
            }
            set {
                this.identifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("payloadScheme", Namespace="http://healthdirect.org.au/neps/common/v1.0", DataType="anyURI", Order=1)]
        public string[] payloadScheme {
            get {
                return this.payloadSchemeField;
            }
            set {
                this.payloadSchemeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("serviceInterface", Namespace="http://healthdirect.org.au/neps/common/v1.0", DataType="anyURI", Order=2)]
        public string[] serviceInterface {
            get {
                return this.serviceInterfaceField;
            }
            set {
                this.serviceInterfaceField = value;
            }
        }
    }
}
