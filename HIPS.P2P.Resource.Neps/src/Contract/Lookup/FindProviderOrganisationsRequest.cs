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
    public class FindProviderOrganisationsRequest {
        
        private string nameField;
        
        private identifier identifierField;
        
        private taxonomyParam taxonomyParamField;
        
        private Address serviceAddressField;
        
        private proximityData proximityDataField;
        
        [XmlElementAttribute(Order=0)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://healthdirect.org.au/neps/common/v1.0", Order=1)]
        public identifier identifier {
            get {
                return this.identifierField;
            }
            set {
                this.identifierField = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://healthdirect.org.au/neps/common/v1.0", Order=2)]
        public taxonomyParam taxonomyParam {
            get {
                return this.taxonomyParamField;
            }
            set {
                this.taxonomyParamField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public Address serviceAddress {
            get {
                return this.serviceAddressField;
            }
            set {
                this.serviceAddressField = value;
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public proximityData proximityData {
            get {
                return this.proximityDataField;
            }
            set {
                this.proximityDataField = value;
            }
        }
    }
}
