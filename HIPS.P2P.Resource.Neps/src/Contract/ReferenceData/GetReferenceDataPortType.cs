namespace HIPS.P2P.Resource.Neps.Contract.ReferenceData {
    using System.Xml.Serialization;
    using System;
    using System.Threading.Tasks;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://healthdirect.org.au/neps/reference-data/v2.0", ConfigurationName="HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceDataPortType")]
    public interface GetReferenceDataPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/neps/reference-data/v2.0/GetReferenceDataPortType/GetR" +
            "eferenceDataRequest", ReplyAction="http://healthdirect.org.au/neps/reference-data/v2.0/GetReferenceDataPortType/GetRef" +
            "erenceDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.serviceMessages), Action="http://healthdirect.org.au/neps/reference-data/v2.0/GetReferenceDataPortType/" +
            "GetReferenceData/Fault/serviceMessages", Name="serviceMessages", Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceDataResponse1 GetReferenceData(HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceDataRequest1 request);
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://healthdirect.org.au/neps/reference-data/v2.0", ConfigurationName="GetReferenceProfilePortType")]
    public interface GetReferenceProfilePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/neps/reference-data/v2.0/GetReferenceProfilePortType/G" +
            "etReferenceProfileRequest", ReplyAction="http://healthdirect.org.au/neps/reference-data/v2.0/GetReferenceProfilePortType/GetRe" +
            "ferenceProfileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.serviceMessages), Action="", Name="serviceMessages", Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfileResponse1 GetReferenceProfile(HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfileRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/neps/reference-data/v2.0/GetReferenceProfilePortType/G" +
            "etReferenceProfileRequest", ReplyAction="http://healthdirect.org.au/neps/reference-data/v2.0/GetReferenceProfilePortType/GetRe" +
            "ferenceProfileResponse")]
        System.Threading.Tasks.Task<HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfileResponse1> GetReferenceProfileAsync(HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfileRequest1 request);
    }
}
