namespace HIPS.P2P.Resource.Neps.Contract.ReferenceData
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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://healthdirect.org.au/neps/reference-data/v2.0")]
    public class GetReferenceProfileRequest {
    }
}
