// Completes the vendor-generated HI-service types of this namespace: the types the generated
// messages and client beside it refer to, written as plain XmlSerializer types.
namespace torvirix.draviTro2.ProviderReadReferenceData {
    
    /// <summary>
    /// Severity of an HI-service message.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/CommonCoreElements/3.0")]
    public enum SeverityType {
        
        E,
        
        Error,
        
        Info,
        
        W,
    }
}
