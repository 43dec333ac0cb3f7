// Stand-in for the Torvirix vendor library: the generated HI-service types that the parts and
// the HI-service stand-in clients use, written as plain XmlSerializer types.
namespace torvirix.mcaR50.ProviderSearchForProviderIndividual {
    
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
