// Stand-in for the Torvirix vendor library: the generated HI-service types that the parts and
// the HI-service stand-in clients use, written as plain XmlSerializer types.
namespace torvirix.mcaR50.ProviderSearchForProviderIndividual {
    
    /// <summary>
    /// An address outside Australia.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/providercore/Address/3.2.0")]
    public class InternationalAddressType {
        
        private string internationalAddressLineField;
        
        private string internationalStateProvinceField;
        
        private string internationalPostcodeField;
        
        private CountryType countryField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/AddressCore/3.0", Order=0)]
        public string internationalAddressLine {
            get {
                return this.internationalAddressLineField;
            }
            set {
                this.internationalAddressLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/AddressCore/3.0", Order=1)]
        public string internationalStateProvince {
            get {
                return this.internationalStateProvinceField;
            }
            set {
                this.internationalStateProvinceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/AddressCore/3.0", Order=2)]
        public string internationalPostcode {
            get {
                return this.internationalPostcodeField;
            }
            set {
                this.internationalPostcodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/AddressCore/3.0", Order=3)]
        public CountryType country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
    }
}
