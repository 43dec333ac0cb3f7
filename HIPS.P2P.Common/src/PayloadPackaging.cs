/*
 * Lists the packaging formats for a message payload as a data contract enum; the members after
 * None take the implicit values 1 to 3.
 */
namespace HIPS.P2P.Common
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    [DataContract(Namespace=MagicStrings.DataContractNamespace)]
    public enum PayloadPackaging
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        XdmZip,
        [EnumMember]
        Hl7Mdm,
        [EnumMember]
        Binary
    }
}
