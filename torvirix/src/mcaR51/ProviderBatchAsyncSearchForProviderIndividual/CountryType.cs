// Completes the vendor-generated HI-service types of this namespace: the types the generated
// messages and client beside it refer to, written as plain XmlSerializer types.
namespace torvirix.mcaR51.ProviderBatchAsyncSearchForProviderIndividual {
    
    /// <summary>
    /// Country, named Item followed by its numeric country code.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/AddressCore/3.0")]
    public enum CountryType {
        
        Item12,
        
        Item1101,
        
        Item1201,
        
        Item2102,
        
        Item6101,
        
        Item7103,
        
        Item8104,
    }
}
