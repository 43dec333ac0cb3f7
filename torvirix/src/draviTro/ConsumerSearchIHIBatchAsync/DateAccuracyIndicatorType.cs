// Completes the vendor-generated HI-service types of this namespace: the types the generated
// messages and client beside it refer to, written as plain XmlSerializer types.
namespace torvirix.draviTro.ConsumerSearchIHIBatchAsync {
    
    /// <summary>
    /// Accuracy of a date, one letter each for day, month and year: A accurate, E estimated, U unknown.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/CommonCoreElements/3.0")]
    public enum DateAccuracyIndicatorType {
        
        AAA,
        
        AAE,
        
        AAU,
        
        AEA,
        
        AEE,
        
        AEU,
        
        AUA,
        
        AUE,
        
        AUU,
        
        EAA,
        
        EAE,
        
        EAU,
        
        EEA,
        
        EEE,
        
        EEU,
        
        EUA,
        
        EUE,
        
        EUU,
        
        UAA,
        
        UAE,
        
        UAU,
        
        UEA,
        
        UEE,
        
        UEU,
        
        UUA,
        
        UUE,
        
        UUU,
    }
}
