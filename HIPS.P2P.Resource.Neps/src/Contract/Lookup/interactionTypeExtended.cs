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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://healthdirect.org.au/neps/common/v1.0")]
    public class interactionTypeExtended : InteractionType {
        
        private HIPS.P2P.Resource.Neps.Contract.Lookup.CapabilityType[] capabilityField;
        
        private InteractionTypeExtensionData[] interactionTypeExtensionField;
        
        [XmlElementAttribute("capability", Order=0)]
        public HIPS.P2P.Resource.Neps.Contract.Lookup.CapabilityType[] capability {
            get {
                return this.capabilityField;
            }
            set {
                this.capabilityField = value;
            }
        }
        
        [XmlElementAttribute("interactionTypeExtension", Order=1)]
        public InteractionTypeExtensionData[] interactionTypeExtension {
            get {
                return this.interactionTypeExtensionField;
            }
            set {
                this.interactionTypeExtensionField = value;
            }
        }
    }
}
