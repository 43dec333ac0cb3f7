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
    public class FindProviderIndividualRequest {
        
        private string firstNameField;
        
        private string lastNameField;
        
        private HIPS.P2P.Resource.Neps.Contract.Lookup.identifier identifierField;
        
        private HIPS.P2P.Resource.Neps.Contract.Lookup.taxonomyParam taxonomyParamField;
        
        private Address serviceAddressField;
        
        private HIPS.P2P.Resource.Neps.Contract.Lookup.proximityData proximityDataField;
        
        [XmlElementAttribute(Order=0)]
        public string firstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string lastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://healthdirect.org.au/neps/common/v1.0", Order=2)]
        public HIPS.P2P.Resource.Neps.Contract.Lookup.identifier identifier {
            get {
                return this.identifierField;
            }
            set {
                this.identifierField = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://healthdirect.org.au/neps/common/v1.0", Order=3)]
        public HIPS.P2P.Resource.Neps.Contract.Lookup.taxonomyParam taxonomyParam {
            get {
                return this.taxonomyParamField;
            }
            set {
                this.taxonomyParamField = value;
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public Address serviceAddress {
            get {
                return this.serviceAddressField;
            }
            set {
                this.serviceAddressField = value;
            }
        }
        
        [XmlElementAttribute(Order=5)]
        public HIPS.P2P.Resource.Neps.Contract.Lookup.proximityData proximityData {
            get {
                return this.proximityDataField;
            }
            set {
                this.proximityDataField = value;
            }
        }
    }
}
