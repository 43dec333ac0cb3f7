// Completes the vendor-generated HI-service types of this namespace: the types the generated
// messages and client beside it refer to, written as plain XmlSerializer types.
namespace torvirix.draviTro2.ProviderReadReferenceData {
    
    /// <summary>
    /// The HI service's provider read reference data port: reads the reference values of the
    /// elements named in the request.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://ns.electronichealth.net.au/hi/svc/ProviderReadReferenceData/3.2.0", ConfigurationName="torvirix.draviTro2.ProviderReadReferenceData.ProviderReadReferenceDataPortType")]
    public interface ProviderReadReferenceDataPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ns.electronichealth.net.au/hi/svc/ProviderReadReferenceData/3.2.0/ProviderReadReferenceDataPortType/readReferenceDataRequest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        readReferenceDataResponse1 readReferenceData(readReferenceDataRequest request);
    }
}
