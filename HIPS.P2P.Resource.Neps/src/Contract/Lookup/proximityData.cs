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
    public class proximityData {
        
        private bool useProximitySearchField;
        
        private int radiusField;
        
        private bool radiusFieldSpecified;
        
        [XmlElementAttribute(Order=0)]
        public bool useProximitySearch {
            get {
                return this.useProximitySearchField;
            }
            set {
                this.useProximitySearchField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public int radius {
            get {
                return this.radiusField;
            }
            set {
                this.radiusField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool radiusSpecified {
            get {
                return this.radiusFieldSpecified;
            }
            set {
                this.radiusFieldSpecified = value;
            }
        }
    }
}
