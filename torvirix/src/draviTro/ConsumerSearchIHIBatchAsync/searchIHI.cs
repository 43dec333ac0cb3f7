// Completes the vendor-generated HI-service types of this namespace: the types the generated
// messages and client beside it refer to, written as plain XmlSerializer types.
namespace torvirix.draviTro.ConsumerSearchIHIBatchAsync {
    
    /// <summary>
    /// The criteria of an IHI search: a number (IHI, Medicare card or DVA file) with the person's
    /// demographics.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ns.electronichealth.net.au/hi/xsd/consumermessages/SearchIHI/3.0")]
    public partial class searchIHI {
        
        /// <summary>
        /// The backing fields hold the values as set; the XmlSerializer reads and writes them
        /// through the public properties.
        /// </summary>
        private string ihiNumberField;
        
        private string medicareCardNumberField;
        
        private string medicareIRNField;
        
        private string dvaFileNumberField;
        
        /// <summary>
        /// DateTime is a value type and has no Specified flag here, so dateOfBirth is always
        /// written, and an unset value is DateTime.MinValue.
        /// </summary>
        private System.DateTime dateOfBirthField;
        
        /// <summary>
        /// Likewise always written; an unset field holds the enum's default value.
        /// </summary>
        private SexType sexField;
        
        private string familyNameField;
        
        private string givenNameField;
        
        /// <summary>
        /// Order 0 to 7 fixes the element sequence, and each element names its own schema
        /// namespace. A null string is left out of the XML, so only the identifier that was set is
        /// sent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/consumercore/ConsumerCoreElements/3.0", DataType="anyURI", Order=0)]
        public string ihiNumber {
            get {
                return this.ihiNumberField;
            }
            set {
                this.ihiNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/consumercore/ConsumerCoreElements/3.0", DataType="token", Order=1)]
        public string medicareCardNumber {
            get {
                return this.medicareCardNumberField;
            }
            set {
                this.medicareCardNumberField = value;
            }
        }
        
        /// <summary>
        /// The schema type is integer but the property is a string, which the serializer writes as
        /// given.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/consumercore/ConsumerCoreElements/3.0", DataType="integer", Order=2)]
        public string medicareIRN {
            get {
                return this.medicareIRNField;
            }
            set {
                this.medicareIRNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/consumercore/ConsumerCoreElements/3.0", DataType="token", Order=3)]
        public string dvaFileNumber {
            get {
                return this.dvaFileNumberField;
            }
            set {
                this.dvaFileNumberField = value;
            }
        }
        
        /// <summary>
        /// DataType date writes only the date part, for example 1980-03-01, and drops the time of
        /// day.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/CommonCoreElements/3.0", DataType="date", Order=4)]
        public System.DateTime dateOfBirth {
            get {
                return this.dateOfBirthField;
            }
            set {
                this.dateOfBirthField = value;
            }
        }
        
        /// <summary>
        /// No sexSpecified here, so the element is always sent, with the enum's default when unset.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/CommonCoreElements/3.0", Order=5)]
        public SexType sex {
            get {
                return this.sexField;
            }
            set {
                this.sexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/IndividualNameCore/3.0", Order=6)]
        public string familyName {
            get {
                return this.familyNameField;
            }
            set {
                this.familyNameField = value;
            }
        }
        
        /// <summary>
        /// A single string here, whereas the provider search takes an array of given names.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/IndividualNameCore/3.0", Order=7)]
        public string givenName {
            get {
                return this.givenNameField;
            }
            set {
                this.givenNameField = value;
            }
        }
    }
}
