// Stand-in for the Torvirix vendor library: the generated HI-service types that the parts and
// the HI-service stand-in clients use, written as plain XmlSerializer types.
namespace torvirix.draviTro.ConsumerSearchIHI {
    
    /// <summary>
    /// Sex as the HI service records it: male, female, intersex or indeterminate, not stated.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/CommonCoreElements/3.0")]
    public enum SexType {
        
        M,
        
        F,
        
        I,
        
        N,
    }
}
