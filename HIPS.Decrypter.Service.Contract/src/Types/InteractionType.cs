/*
 * Holds one interaction of a route record for XML serialisation as five URI strings, written as
 * elements in the order target, service category, service interface, service endpoint, service
 * provider.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.Decrypter.Service.Contract.Types
{
/// <summary>
/// An interaction of a route record: the target and the service endpoint it is reached on.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/els/xsd/DataTypes/2010")]
[Serializable]
public class InteractionType {
    
    /// <summary>
    /// The backing fields accept any string without a check. The anyURI data type only marks the
    /// schema type, and a null value leaves its element out of the XML.
    /// </summary>
    private string targetField;
    
    private string serviceCategoryField;
    
    private string serviceInterfaceField;
    
    private string serviceEndpointField;
    
    private string serviceProviderField;
    
    /// <summary>
    /// XmlSerializer requires an Order on every element once any element has one, so a new property
    /// needs the next Order value, here 5.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=0)]
    public string target {
        get {
            return this.targetField;
        }
        set {
            this.targetField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=1)]
    public string serviceCategory {
        get {
            return this.serviceCategoryField;
        }
        set {
            this.serviceCategoryField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=2)]
    public string serviceInterface {
        get {
            return this.serviceInterfaceField;
        }
        set {
            this.serviceInterfaceField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=3)]
    public string serviceEndpoint {
        get {
            return this.serviceEndpointField;
        }
        set {
            this.serviceEndpointField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=4)]
    public string serviceProvider {
        get {
            return this.serviceProviderField;
        }
        set {
            this.serviceProviderField = value;
        }
    }
}
}
