// Stand-in for the Torvirix vendor library: the generated HI-service types that the parts and
// the HI-service stand-in clients use, written as plain XmlSerializer types.
namespace torvirix.mcaR50.ProviderSearchForProviderIndividual {
    
    /// <summary>
    /// Country, named Item followed by its numeric country code (the code the HIPS country reference
    /// data holds).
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
