// Stand-in for the Torvirix vendor library: the generated HI-service types that the parts and
// the HI-service stand-in clients use, written as plain XmlSerializer types.
namespace torvirix.draviTro.ConsumerSearchIHI {
    
    /// <summary>
    /// Status of an IHI.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/consumercore/ConsumerCoreElements/3.0")]
    public enum IHIStatusType {
        
        Active,
        
        Deceased,
        
        Retired,
        
        Expired,
        
        Resolved,
    }
}
