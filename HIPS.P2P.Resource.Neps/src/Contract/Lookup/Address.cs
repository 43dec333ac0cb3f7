namespace HIPS.P2P.Resource.Neps.Contract.Lookup
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [XmlIncludeAttribute(typeof(AddressExtended))]
    [GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://healthdirect.org.au/neps/common/v1.0")]
    public class Address {
        
        private string flatNumberField;
        
        private refUriAttr flatTypeField;
        
        private string levelNumberField;
        
        private refUriAttr levelTypeField;
        
        private string lotNumberField;
        
        private int numberFirstField;
        
        private bool numberFirstFieldSpecified;
        
        private string streetNameField;
        
        private refUriAttr streetTypeField;
        
        private refUriAttr streetSuffixField;
        
        private string suburbField;
        
        private refUriAttr stateField;
        
        private PostCodeType postCodeField;
        
        [XmlElementAttribute(Order=0)]
        public string flatNumber {
            get {
                return this.flatNumberField;
            }
            set {
                this.flatNumberField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public refUriAttr flatType {
            get {
                return this.flatTypeField;
            }
            set {
                this.flatTypeField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string levelNumber {
            get {
                return this.levelNumberField;
            }
            set {
                this.levelNumberField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public refUriAttr levelType {
            get {
                return this.levelTypeField;
            }
            set {
                this.levelTypeField = value;
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public string lotNumber {
            get {
                return this.lotNumberField;
            }
            set {
                this.lotNumberField = value;
            }
        }
        
        [XmlElementAttribute(Order=5)]
        public int numberFirst {
            get {
                return this.numberFirstField;
            }
            set {
                this.numberFirstField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool numberFirstSpecified {
            get {
                return this.numberFirstFieldSpecified;
            }
            set {
                this.numberFirstFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order=6)]
        public string streetName {
            get {
                return this.streetNameField;
            }
            set {
                this.streetNameField = value;
            }
        }
        
        [XmlElementAttribute(Order=7)]
        public refUriAttr streetType {
            get {
                return this.streetTypeField;
            }
            set {
                this.streetTypeField = value;
            }
        }
        
        [XmlElementAttribute(Order=8)]
        public refUriAttr streetSuffix {
            get {
                return this.streetSuffixField;
            }
            set {
                this.streetSuffixField = value;
            }
        }
        
        [XmlElementAttribute(Order=9)]
        public string suburb {
            get {
                return this.suburbField;
            }
            set {
                this.suburbField = value;
            }
        }
        
        [XmlElementAttribute(Order=10)]
        public refUriAttr state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [XmlElementAttribute(Order=11)]
        public PostCodeType postCode {
            get {
                return this.postCodeField;
            }
            set {
                this.postCodeField = value;
            }
        }
    }
}
