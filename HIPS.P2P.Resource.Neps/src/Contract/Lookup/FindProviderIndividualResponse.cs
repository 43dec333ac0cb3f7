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
    public class FindProviderIndividualResponse {
        
        private findProviderIndividualDto[] findProviderIndividualDtosField;
        
        private HIPS.P2P.Resource.Neps.Contract.serviceMessages serviceMessagesField;
        
        [XmlArrayAttribute(Order=0)]
        [XmlArrayItemAttribute("findProviderIndividualDto", IsNullable=false)]
        public findProviderIndividualDto[] findProviderIndividualDtos {
            get {
                return this.findProviderIndividualDtosField;
            }
            set {
                this.findProviderIndividualDtosField = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://healthdirect.org.au/neps/common/v1.0", Order=1)]
        public HIPS.P2P.Resource.Neps.Contract.serviceMessages serviceMessages {
            get {
                return this.serviceMessagesField;
            }
            set {
                this.serviceMessagesField = value;
            }
        }
    }
}
