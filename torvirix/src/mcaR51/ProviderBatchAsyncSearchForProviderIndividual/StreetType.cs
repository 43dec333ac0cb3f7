// Completes the vendor-generated HI-service types of this namespace: the types the generated
// messages and client beside it refer to, written as plain XmlSerializer types.
namespace torvirix.mcaR51.ProviderBatchAsyncSearchForProviderIndividual {
    
    /// <summary>
    /// Street type of an Australian address.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/AddressCore/3.0")]
    public enum StreetType {
        
        AVE,
        
        CL,
        
        CRES,
        
        CT,
        
        DR,
        
        HWY,
        
        LANE,
        
        PDE,
        
        PL,
        
        RD,
        
        ST,
        
        TCE,
        
        WAY,
    }
}
