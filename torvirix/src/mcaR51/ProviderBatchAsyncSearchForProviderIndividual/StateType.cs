// Completes the vendor-generated HI-service types of this namespace: the types the generated
// messages and client beside it refer to, written as plain XmlSerializer types.
namespace torvirix.mcaR51.ProviderBatchAsyncSearchForProviderIndividual {
    
    /// <summary>
    /// Australian state or territory; U is unknown.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/AddressCore/3.0")]
    public enum StateType {
        
        NSW,
        
        VIC,
        
        QLD,
        
        SA,
        
        WA,
        
        TAS,
        
        NT,
        
        ACT,
        
        U,
    }
}
