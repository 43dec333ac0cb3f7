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
    [XmlTypeAttribute(Namespace="http://healthdirect.org.au/neps/common/v1.0")]
    public class AddressExtended : Address {
        
        private string flatNumberPrefixField;
        
        private string flatNumberSuffixField;
        
        private string levelNumberPrefixField;
        
        private string levelNumberSuffixField;
        
        private string lotNumberPrefixField;
        
        private string lotNumberSuffixField;
        
        private string numberFirstprefixField;
        
        private string numberFirstSuffixField;
        
        private string numberLastPrefixField;
        
        private int numberLastField;
        
        private bool numberLastFieldSpecified;
        
        private string numberLastSuffixField;
        
        private refUriAttr contactUsageField;
        
        private GeoCode[] geoCodeField;
        
        [XmlElementAttribute(Order=0)]
        public string flatNumberPrefix {
            get {
                return this.flatNumberPrefixField;
            }
            set {
                this.flatNumberPrefixField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string flatNumberSuffix {
            get {
                return this.flatNumberSuffixField;
            }
            set {
                this.flatNumberSuffixField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string levelNumberPrefix {
            get {
                return this.levelNumberPrefixField;
            }
            set {
                this.levelNumberPrefixField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public string levelNumberSuffix {
            get {
                return this.levelNumberSuffixField;
            }
            set {
                this.levelNumberSuffixField = value;
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public string lotNumberPrefix {
            get {
                return this.lotNumberPrefixField;
            }
            set {
                this.lotNumberPrefixField = value;
            }
        }
        
        [XmlElementAttribute(Order=5)]
        public string lotNumberSuffix {
            get {
                return this.lotNumberSuffixField;
            }
            set {
                this.lotNumberSuffixField = value;
            }
        }
        
        [XmlElementAttribute(Order=6)]
        public string numberFirstprefix {
            get {
                return this.numberFirstprefixField;
            }
            set {
                this.numberFirstprefixField = value;
            }
        }
        
        [XmlElementAttribute(Order=7)]
        public string numberFirstSuffix {
            get {
                return this.numberFirstSuffixField;
            }
            set {
                this.numberFirstSuffixField = value;
            }
        }
        
        [XmlElementAttribute(Order=8)]
        public string numberLastPrefix {
            get {
                return this.numberLastPrefixField;
            }
            set {
                this.numberLastPrefixField = value;
            }
        }
        
        [XmlElementAttribute(Order=9)]
        public int numberLast {
            get {
                return this.numberLastField;
            }
            set {
                this.numberLastField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool numberLastSpecified {
            get {
                return this.numberLastFieldSpecified;
            }
            set {
                this.numberLastFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order=10)]
        public string numberLastSuffix {
            get {
                return this.numberLastSuffixField;
            }
            set {
                this.numberLastSuffixField = value;
            }
        }
        
        [XmlElementAttribute(Order=11)]
        public refUriAttr contactUsage {
            get {
                return this.contactUsageField;
            }
            set {
                this.contactUsageField = value;
            }
        }
        
        [XmlElementAttribute("geoCode", Order=12)]
        public GeoCode[] geoCode {
            get {
                return this.geoCodeField;
            }
            set {
                this.geoCodeField = value;
            }
        }
    }
}
