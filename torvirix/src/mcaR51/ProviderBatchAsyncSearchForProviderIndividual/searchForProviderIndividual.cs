// Completes the vendor-generated HI-service types of this namespace: the types the generated
// messages and client beside it refer to, written as plain XmlSerializer types.
namespace torvirix.mcaR51.ProviderBatchAsyncSearchForProviderIndividual {
    
    /// <summary>
    /// The criteria of a provider individual search: an HPI-I or registration ID with the family name,
    /// or demographics with an address.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ns.electronichealth.net.au/hi/xsd/providermessages/SearchIndividual/5.0.0")]
    public class searchForProviderIndividual {
        
        /// <summary>
        /// Fields are in schema order. Each bool, DateTime or enum field has a companion Specified
        /// flag, because these value types cannot be null to mark an element as absent.
        /// </summary>
        private string hpiiNumberField;
        
        private string registrationIdField;
        
        private string familyNameField;
        
        private bool onlyNameIndicatorField;
        
        /// <summary>
        /// Defaults to false, so onlyNameIndicator stays out of the XML until a caller sets this
        /// flag as well as the value.
        /// </summary>
        private bool onlyNameIndicatorFieldSpecified;
        
        private string[] givenNameField;
        
        private System.DateTime dateOfBirthField;
        
        /// <summary>
        /// Same pairing for dateOfBirth: false leaves the date out whatever the field holds.
        /// </summary>
        private bool dateOfBirthFieldSpecified;
        
        private SexType sexField;
        
        private bool sexFieldSpecified;
        
        private StateType stateField;
        
        private bool stateFieldSpecified;
        
        private string postcodeField;
        
        private AustralianAddressType australianAddressField;
        
        private InternationalAddressType internationalAddressField;
        
        /// <summary>
        /// Order 0 to 10 fixes the element sequence. The elements come from several schema
        /// namespaces at different versions, so each names its own. A null reference-type element
        /// is omitted, so a search by HPI-I sends only the criteria that were set.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/providercore/ProviderCoreElements/5.0.0", DataType="anyURI", Order=0)]
        public string hpiiNumber {
            get {
                return this.hpiiNumberField;
            }
            set {
                this.hpiiNumberField = value;
            }
        }
        
        /// <summary>
        /// No DataType, so registrationId is written as a plain string.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/providercore/ProviderType/5.0.0", Order=1)]
        public string registrationId {
            get {
                return this.registrationIdField;
            }
            set {
                this.registrationIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/IndividualNameCore/3.0", Order=2)]
        public string familyName {
            get {
                return this.familyNameField;
            }
            set {
                this.familyNameField = value;
            }
        }
        
        /// <summary>
        /// Written only when onlyNameIndicatorSpecified is true; setting onlyNameIndicator = true
        /// alone sends nothing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/providercore/IndividualName/5.0.0", Order=3)]
        public bool onlyNameIndicator {
            get {
                return this.onlyNameIndicatorField;
            }
            set {
                this.onlyNameIndicatorField = value;
            }
        }
        
        /// <summary>
        /// XmlIgnore keeps the flag out of the XML. Because of the Specified naming, the serializer
        /// uses it to decide whether to write onlyNameIndicator, and sets it to true when reading
        /// that element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool onlyNameIndicatorSpecified {
            get {
                return this.onlyNameIndicatorFieldSpecified;
            }
            set {
                this.onlyNameIndicatorFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// An array under XmlElement is written as repeated sibling givenName elements with no
        /// wrapper. A null array sends none, and reading several fills the array in document order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("givenName", Namespace="http://ns.electronichealth.net.au/hi/xsd/common/IndividualNameCore/3.0", Order=4)]
        public string[] givenName {
            get {
                return this.givenNameField;
            }
            set {
                this.givenNameField = value;
            }
        }
        
        /// <summary>
        /// DataType date writes only the day, for example 1975-06-30; as a DateTime it still needs
        /// dateOfBirthSpecified to be sent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/providercore/PersonalDetails/5.0.0", DataType="date", Order=5)]
        public System.DateTime dateOfBirth {
            get {
                return this.dateOfBirthField;
            }
            set {
                this.dateOfBirthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dateOfBirthSpecified {
            get {
                return this.dateOfBirthFieldSpecified;
            }
            set {
                this.dateOfBirthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/CommonCoreElements/3.0", Order=6)]
        public SexType sex {
            get {
                return this.sexField;
            }
            set {
                this.sexField = value;
            }
        }
        
        /// <summary>
        /// False omits sex, whatever value the field holds, so setting sex also needs this flag set
        /// to true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sexSpecified {
            get {
                return this.sexFieldSpecified;
            }
            set {
                this.sexFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/AddressCore/3.0", Order=7)]
        public StateType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <summary>
        /// Same rule for state: it is sent only when this flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified {
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// postcode is a string, so it is omitted only when null and needs no flag.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/AddressCore/3.0", Order=8)]
        public string postcode {
            get {
                return this.postcodeField;
            }
            set {
                this.postcodeField = value;
            }
        }
        
        /// <summary>
        /// The two address forms are separate optional elements, each written only when not null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/AddressCore/5.0.0", Order=9)]
        public AustralianAddressType australianAddress {
            get {
                return this.australianAddressField;
            }
            set {
                this.australianAddressField = value;
            }
        }
        
        /// <summary>
        /// Order 10 puts internationalAddress last, after australianAddress.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/AddressCore/5.0.0", Order=10)]
        public InternationalAddressType internationalAddress {
            get {
                return this.internationalAddressField;
            }
            set {
                this.internationalAddressField = value;
            }
        }
    }
}
